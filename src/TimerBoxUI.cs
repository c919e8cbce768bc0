/*
 * Shows one shared modal message box like MessageBoxUI, with an optional countdown. Static Open
 * overloads pass text, labels, a result callback, item icons, money amounts and, in one overload,
 * timer and cancel-lock seconds to Apply on the instance in main. Apply settles any open box
 * through OnBreak, shows the new one at once, fills icons, text, buttons and title, and then
 * starts or stops the countdown. The countdown coroutine shows the remaining seconds, unlocks
 * Cancel after cancelSec seconds and resolves the box as Cancel when time runs out. Every result
 * goes through OnMessage, which hides the box, stops the countdown and calls the stored callback
 * once.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using Manage;

public class TimerBoxUI : UIBase
{
    public static TimerBoxUI main { get; set; }
    public static TimerBoxUI Open(MsgType msgType, int msgNo)
    {
        if (TimerBoxUI.main != null)
            main.Apply(msgType, null, null, Utility.GetString(msgNo), null, null, null, null, -1, -1, -1, -1, -1);
        return main;
    }
    public static TimerBoxUI Open(MsgType msgType, string msg)
    {
        if (TimerBoxUI.main != null)
            main.Apply(msgType, null, null, msg, null, null, null, null, -1, -1, -1, -1, -1);
        return main;
    }
    public static TimerBoxUI Open(MsgType msgType, dgMsgInvoke onMsg, string msg, string title = null, string ok = null, string cancel = null, string action = null)
    {
        if (TimerBoxUI.main != null)
            main.Apply(msgType, onMsg, title, msg, ok, cancel, action, null, -1, -1, -1, -1, -1);
        return main;
    }
    public static TimerBoxUI Open(MsgType msgType, dgMsgInvoke onMsg, ItemUnitEx itemUnit, string msg, string title = null, string ok = null, string cancel = null, string action = null)
    {
        if (TimerBoxUI.main != null)
        {
            ItemUnits units = new ItemUnits();
            units.Add(itemUnit);
            main.Apply(msgType, onMsg, title, msg, ok, cancel, action, units, -1, -1, -1, -1, -1);
        }
        return main;
    }
    public static TimerBoxUI Open(MsgType msgType, dgMsgInvoke onMsg, ItemUnits itemUnits, string msg, string title = null, string ok = null, string cancel = null, string action = null)
    {
        if (TimerBoxUI.main != null)
            main.Apply(msgType, onMsg, title, msg, ok, cancel, action, itemUnits, -1, -1, -1, -1, -1);
        return main;
    }
    public static TimerBoxUI Open(MsgType msgType, dgMsgInvoke onMsg, string msg, long gold, long cash, long mileage, string title = null, string ok = null, string cancel = null, string action = null)
    {
        if (TimerBoxUI.main != null)
            main.Apply(msgType, onMsg, title, msg, ok, cancel, action, null, cash, gold, mileage, -1, -1);
        return main;
    }
    public static TimerBoxUI Open(MsgType msgType, dgMsgInvoke onMsg, ItemUnits itemUnits, string msg, long gold, long cash, long mileage, string title = null, string ok = null, string cancel = null, string action = null)
    {
        if (TimerBoxUI.main != null)
            main.Apply(msgType, onMsg, title, msg, ok, cancel, action, itemUnits, cash, gold, mileage,  -1, -1);
        return main;
    }

    /// <summary>
    /// This is the only overload that starts a countdown; the OK and Action labels are left null,
    /// and timerSec must be positive for a timer to run.
    /// </summary>
    public static TimerBoxUI Open(MsgType msgType, dgMsgInvoke onMsg, string title, string msg, string cancel, int timerSec, int cancelSec)
    {
        if (TimerBoxUI.main != null)
            main.Apply(msgType, onMsg, title, msg, null, cancel, null, null, -1, -1, -1, timerSec, cancelSec);
        return main;
    }

    public static void Close(bool isForce = false)
    {
        if (null == main)
            return;

        // A forced close hides the box without calling the callback; Break instead resolves the
        // box with its type's default result, and OnMessage then also stops the countdown.
        if (isForce)
            main.SetActive(false);
        else
            main.Break();
        main.onMessage = null;
    }

    [SerializeField] private PopupFrameUI frameUI = null;
    [SerializeField] private ButtonItem btnOK = null;
    [SerializeField] private ButtonItem btnCancel = null;
    [SerializeField] private ButtonItem btnAction = null;

    [SerializeField] private Text txtMessage = null;
    [SerializeField] private IconItem[] uiIcons = null;
    [SerializeField] private Text txtImageMsg = null;

    /// <summary>
    /// group_Timer holds the countdown display, text_RemainSec shows the seconds left, and
    /// text_TimerMessage replaces txtMessage while a timer runs.
    /// </summary>
    [SerializeField] private GameObject group_Timer = null;
    [SerializeField] private Text text_RemainSec = null;
    [SerializeField] private Text text_TimerMessage = null;

    /// <summary>
    /// The running countdown, started in ApplyTimer and stopped in StopTimer.
    /// </summary>
    private Coroutine coroutine;

    private dgMsgInvoke onMessage { get; set; }
    private MsgType currType { get; set; }

    public override void Init()
    {
        base.Init();
        onMessage = null;

        if (null != frameUI)
            frameUI.Init();
    }

    /// <summary>
    /// Returns true without settling the box or playing a sound, unlike MessageBoxUI.
    /// </summary>
    public override bool Shuts()
    {
        return true;
    }
    public override void Clear()
    {
        base.Clear();
    }

    public void Apply(MsgType msgType, dgMsgInvoke onMsg, string title, string msg, string ok, string cancel, string action, ItemUnits itemUnits, long nCash, long nGold, long nMileage, int timerSec, int cancelSec)
    {
        // For the four handled types, settling the previous box here also stops its countdown
        // through OnMessage before a new countdown can start.
        OnBreak();
        SetActive(true);

        currType = msgType;

        if (onMessage != null)
            onMessage = null;
        onMessage = onMsg;

        for (int i = 0; i < uiIcons.Length; ++i)
            uiIcons[i].SetActive(false);

        bool isImageBox = false;
        if (itemUnits != null)
        {
            for (int i = 0; i < uiIcons.Length; ++i)
            {
                // Items beyond the number of icon slots are dropped; with 2 slots and 4 items only
                // the first 2 are shown.
                if (itemUnits.count <= i)
                    continue;

                uiIcons[i].SetActive(true);
                uiIcons[i].Apply(itemUnits[i]);
                isImageBox = true;
            }
        }

        // Each positive amount takes the first free slot, in the order cash, gold, mileage, and is
        // skipped when no slot is free.
        if (0 < nCash)
        {
            for (int i = 0; i < uiIcons.Length; ++i)
            {
                if (uiIcons[i].isActive)
                    continue;
                uiIcons[i].SetActive(true);
                uiIcons[i].Apply(MoneyType.Cash, nCash);
                isImageBox = true;
                break;
            }
        }
        if (0 < nGold)
        {
            for (int i = 0; i < uiIcons.Length; ++i)
            {
                if (uiIcons[i].isActive)
                    continue;
                uiIcons[i].SetActive(true);
                uiIcons[i].Apply(MoneyType.Gold, nGold);
                isImageBox = true;
                break;
            }
        }
        if (0 < nMileage)
        {
            for (int i = 0; i < uiIcons.Length; ++i)
            {
                if (uiIcons[i].isActive)
                    continue;
                uiIcons[i].SetActive(true);
                uiIcons[i].Apply(MoneyType.Mileage, nMileage);
                isImageBox = true;
                break;
            }
        }
        // A positive timerSec selects the timer message field.
        ApplyMessage(msg, isImageBox, timerSec > 0 ? true : false);
        ApplyButton(ok, cancel, action);
        ApplyFrame(title);

        ApplyTimer(timerSec, cancelSec);
    }

    private void ApplyMessage(string msg, bool isImageBox, bool isUsingTimer)
    {
        // With a timer the plain message field is hidden; the image and timer fields are set
        // independently, so a box with both icons and a timer shows both fields.
        UIUtil.SetActive(txtMessage, !isImageBox && !isUsingTimer);
        UIUtil.SetActive(txtImageMsg, isImageBox);
        UIUtil.SetActive(text_TimerMessage, isUsingTimer);

        UIUtil.SetText(txtMessage, msg);
        UIUtil.SetText(txtImageMsg, msg);
        UIUtil.SetText(text_TimerMessage, msg);
    }

    private void ApplyFrame(string title)
    {
        string titleMsg = title;
        if (string.IsNullOrEmpty(titleMsg)) titleMsg = Utility.GetString(900086);
        if (null != frameUI)
            frameUI.SetTitle(titleMsg);
    }

    private void ApplyButton(string ok, string cancel, string action)
    {
        if (btnOK != null)
            btnOK.SetActive(currType != MsgType.Cancel);

        if (btnCancel != null)
            btnCancel.SetActive(currType == MsgType.OkCancel || currType == MsgType.Cancel);

        if (btnAction != null)
            btnAction.SetActive(currType == MsgType.OkAction);

        // Empty or null labels fall back to default strings looked up by number.
        UIUtil.SetText(btnOK.txtName, !string.IsNullOrEmpty(ok) ? ok : Utility.GetString(900501));
        UIUtil.SetText(btnCancel.txtName, !string.IsNullOrEmpty(cancel) ? cancel : Utility.GetString(900502));
        UIUtil.SetText(btnAction.txtName, !string.IsNullOrEmpty(action) ? action : Utility.GetString(900503));

        // These resets run before ApplyTimer, which locks Cancel and hides the close button again
        // when a timer is requested; swapping the order would undo that lock.
        if (btnCancel != null)
            btnCancel.button.interactable = true;
        if (null != frameUI)
            frameUI.SetCloseButton(true);
    }

    public void Break()
    {
        OnBreak();
    }

    #region Event Handler

    /// <summary>
    /// Hides the box and stops the countdown before the callback runs, so a pending expiry cannot
    /// fire Cancel later. The callback is cleared first, so a new box opened from inside the
    /// callback keeps its own callback.
    /// </summary>
    private void OnMessage(MsgID msgID)
    {
        SetActive(false);
        StopTimer();

        if (onMessage != null)
        {
            dgMsgInvoke cb = onMessage;
            onMessage = null;
            cb(msgID);
        }
    }

    public void OnOk()
    {
        OnMessage(MsgID.Ok);
        AppSound.PlayUISound(UIEffectSound.Ok);
    }

    public void OnAction()
    {
        OnMessage(MsgID.Action);
        AppSound.PlayUISound(UIEffectSound.Ok);
    }

    public void OnCancel()
    {
        OnMessage(MsgID.Cancel);
        AppSound.PlayUISound(UIEffectSound.Cancel);
    }

    /// <summary>
    /// Ok resolves as Ok; OkCancel, OkAction and Cancel resolve as Cancel; other types do nothing.
    /// </summary>
    public void OnBreak()
    {
        switch (currType)
        {
            case MsgType.Ok:
                OnMessage(MsgID.Ok);
                break;
            case MsgType.OkCancel:
                OnMessage(MsgID.Cancel);
                break;
            case MsgType.OkAction:
                OnMessage(MsgID.Cancel);
                break;
            case MsgType.Cancel:
                OnMessage(MsgID.Cancel);
                break;
        }
    }
    #endregion

    #region Help Function
    private void StopAnimation()
    {
        if (null == GetComponent<Animation>())
            return;

        GetComponent<Animation>().Stop();
        GetComponent<Animation>()[GetComponent<Animation>().clip.name].time = GetComponent<Animation>()[GetComponent<Animation>().clip.name].length;
    }

    private void PlayAnimation()
    {
        GetComponent<Animation>().Rewind();
        GetComponent<Animation>().Sample();
        GetComponent<Animation>()[GetComponent<Animation>().clip.name].time = 0;
        GetComponent<Animation>().Play();
    }
    #endregion

    [Serializable]
    public class IconItem
    {
        public GameObject gameObject;
        public Unit.UnitItemUI unitIcon;
        public Text txtCount;
        public bool isActive
        {
            get { return (gameObject != null && gameObject.activeSelf); }
        }
        public void Apply(ItemUnitEx itemUnit)
        {
            if (itemUnit == null)
                return;

            // The icon is set from the item's template id, and the count text is computed from
            // that id and the item count.
            if (unitIcon != null)
                unitIcon.Apply(itemUnit.itemTID);

            UIUtil.SetText(txtCount, Items.Utility.GetItemCountByEffectType(itemUnit.itemTID, itemUnit.itemCount));
        }
        public void Apply(MoneyType moneyType, long moneyCount)
        {
            if (moneyCount <= 0)
                return;
            if (unitIcon != null)
            {
                // Any money type other than gold, cash or mileage leaves the id at 0; the amount
                // is shown formatted as a number string.
                int moneyTID = 0;
                switch (moneyType)
                {
                    case MoneyType.Gold: moneyTID = ItemTBL.goldTID; break;
                    case MoneyType.Cash: moneyTID = ItemTBL.cashTID; break;
                    case MoneyType.Mileage: moneyTID = ItemTBL.mileageTID; break;
                }
                unitIcon.Apply(moneyTID);
            }

            UIUtil.SetText(txtCount, Manage.Utility.GetNumberString(moneyCount));
        }
        public void SetActive(bool bActive)
        {
            UIUtil.SetActive(gameObject, bActive);
        }
    }

    [Serializable]
    public class ButtonItem
    {
        public Button button;
        public Text txtName;

        public void SetActive(bool bActive)
        {
            UIUtil.SetActive(button, bActive);
        }
    }

    #region TimerSystem
    /// <summary>
    /// A positive maximum locks the close button and Cancel, shows the countdown and starts it;
    /// zero or a negative value hides the countdown and stops any running one.
    /// </summary>
    private void ApplyTimer(int maximumSec, int cancelSec)
    {
        if(maximumSec > 0)
        {
            if(null != frameUI)
            {
                frameUI.SetCloseButton(false);
            }

            if (btnCancel != null)
            {
                btnCancel.button.interactable = false;
            }

            group_Timer.SetActive(true);
            coroutine = StartCoroutine(RunTimer(maximumSec, cancelSec));
        }
        else
        {
            group_Timer.SetActive(false);
            StopTimer();
        }
    }

    /// <summary>
    /// Example: maximumSec 10 and cancelSec 3 give possibleCancelSec 7. The display shows 10, 9 and
    /// 8 with Cancel locked, and Cancel unlocks when 7 is shown, three seconds in. After showing 1
    /// and waiting one more second the loop ends, about ten seconds in total. A cancelSec of 0 or
    /// less unlocks Cancel at once; a cancelSec at or above maximumSec never unlocks it during the
    /// countdown.
    /// </summary>
    IEnumerator RunTimer(int maximumSec, int cancelSec)
    {
        int remainSec = maximumSec;
        int possibleCancelSec = maximumSec - cancelSec;
        while (remainSec > 0)
        {
            if (remainSec <= possibleCancelSec)
            {
                btnCancel.button.interactable = true;
            }
            // The value is shown before it is decremented, so the first value displayed is
            // maximumSec and the last is 1.
            UIUtil.SetText(text_RemainSec, remainSec);
            --remainSec;
            yield return new WaitForSeconds(1f);
        }
        StopTimer();
        // On timeout the box resolves as Cancel and calls the callback with that result.
        OnMessage(MsgID.Cancel);
        yield return null;
    }

    /// <summary>
    /// Does nothing until ApplyTimer has started a countdown.
    /// </summary>
    private void StopTimer()
    {
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
        }
    }
    #endregion
}
