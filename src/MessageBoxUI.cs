/*
 * Shows one shared modal message box. Static Open overloads pass text, button labels, a result
 * callback, item icons and money amounts to Apply on the instance held in main. They return that
 * instance, or null with nothing shown when main is unset. Apply first settles any box still open
 * by firing its callback with that box's default result, then fills icons, message text, buttons
 * and title for the new one. A button press, Shuts, Break or a non-forced Close all go through
 * OnMessage, which hides the box and calls the stored callback at most once.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Manage;

public class MessageBoxUI : UIBase
{
    /// <summary>
    /// Must be assigned before any Open call has an effect; every static member checks it for null
    /// first.
    /// </summary>
    public static MessageBoxUI main { get; set; }
    public static MessageBoxUI Open(MsgType msgType, int msgNo, float delayTime = 0f)
    {
        if (MessageBoxUI.main != null)
            main.Apply(msgType, null, null, Utility.GetString(msgNo), null, null, null, null, -1, -1, -1, delayTime);
        return main;
    }
    public static MessageBoxUI Open(MsgType msgType, string msg, float delayTime = 0f, string title = null, string ok = null)
    {
        if (MessageBoxUI.main != null)
            main.Apply(msgType, null, title, msg, ok, null, null, null, -1, -1, -1, delayTime);
        return main;
    }
    public static MessageBoxUI Open(MsgType msgType, dgMsgInvoke onMsg, string msg, string title = null, string ok = null, string cancel = null, string action = null, float delayTime = 0f)
    {
        if (MessageBoxUI.main != null)
            main.Apply(msgType, onMsg, title, msg, ok, cancel, action, null, -1, -1, -1, delayTime);
        return main;
    }
    public static MessageBoxUI Open(MsgType msgType, dgMsgInvoke onMsg, ItemUnitEx itemUnit, string msg, string title = null, string ok = null, string cancel = null, string action = null, float delayTime = 0f)
    {
        if (MessageBoxUI.main != null)
        {
            // A single item is wrapped in a one-element list so that Apply fills icons for it the
            // same way as for a list.
            ItemUnits units = new ItemUnits();
            units.Add(itemUnit);
            main.Apply(msgType, onMsg, title, msg, ok, cancel, action, units, -1, -1, -1, delayTime);
        }
        return main;
    }
    public static MessageBoxUI Open(MsgType msgType, dgMsgInvoke onMsg, ItemUnits itemUnits, string msg, string title= null, string ok = null, string cancel = null, string action = null, float delayTime = 0f)
    {
        if (MessageBoxUI.main != null)
            main.Apply(msgType, onMsg, title, msg, ok, cancel, action, itemUnits, -1, -1, -1, delayTime);
        return main;
    }
	public static MessageBoxUI Open(MsgType msgType, dgMsgInvoke onMsg, string msg, long gold, long cash, long mileage, string title = null, string ok = null, string cancel = null, string action = null, float delayTime = 0f)
	{
		// Open takes gold before cash but Apply takes cash before gold, so the two are passed
		// swapped here to line up with Apply's order.
		if (MessageBoxUI.main != null)
			main.Apply(msgType, onMsg, title, msg, ok, cancel, action, null, cash, gold, mileage, delayTime);
		return main;
	}
	public static MessageBoxUI Open(MsgType msgType, dgMsgInvoke onMsg, ItemUnits itemUnits, string msg, long gold, long cash, long mileage, string title= null, string ok = null, string cancel = null, string action = null, float delayTime = 0f)
	{
		if (MessageBoxUI.main != null)
			main.Apply(msgType, onMsg, title, msg, ok, cancel, action, itemUnits, cash, gold, mileage, delayTime);
		return main;
	}

    //강제로 CloseButton 끔. 결제창을 띄우는데.... 결제 직후에는 결제창을 중지할 수 없다고 함...
    public static MessageBoxUI Open(MsgType msgType, dgMsgInvoke onMsg, string msg, bool activeCloseButton, string title = null, string ok = null, string cancel = null, string action = null, float delayTime = 0f)
    {
        if (MessageBoxUI.main != null)
        {
            main.Apply(msgType, onMsg, title, msg, ok, cancel, action, null, -1, -1, -1, delayTime);
            // Runs after Apply because ApplyButton turns the close button back on; calling it
            // before Apply would leave the close button visible.
            main.SetActiveCloseButton(activeCloseButton);
        }
        return main;
    }

	public static void Close(bool isForce = false)
	{
		if (null == main)
			return;

		// A forced close only hides the box and drops the callback without calling it; otherwise
		// Break fires the callback with the default result for the current type.
		if (isForce)
			main.SetActive(false);
		else
			main.Break();
		// Clears the callback in both branches; it is already null whenever OnMessage ran, but the
		// forced path and any type OnBreak does not handle would otherwise keep it.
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
    /// The caller's result callback for the box now shown; null means no caller is waiting for a
    /// result.
    /// </summary>
    private dgMsgInvoke onMessage { get; set; }
	private MsgType currType { get; set; }

	public override void Init()
	{
		base.Init();
		onMessage = null;

		if (null != frameUI)
			frameUI.Init();
	}
	public override void Clear()
	{
		base.Clear();
	}

	/// <summary>
	/// Settles the box as if it were dismissed: plays the cancel sound, fires the default result
	/// through Break, and reports true.
	/// </summary>
	public override bool Shuts()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);

		Break();
		return true;
	}

	public void Apply(MsgType msgType, dgMsgInvoke onMsg, string title, string msg, string ok, string cancel, string action, ItemUnits itemUnits, long nCash, long nGold, long nMileage, float delayTime)
	{
		// Settles the previous box before its callback is replaced, so the caller of an earlier
		// box still gets a result; OnMessage also hides the box, which Show then makes visible
		// again.
		OnBreak();
		Show(delayTime);

		currType = msgType;

		if (onMessage != null)
			onMessage = null;
		onMessage = onMsg;

		// Every icon is hidden first so that isActive below reflects only the slots filled by this
		// call.
		for(int i = 0; i < uiIcons.Length; ++i)
			uiIcons[i].SetActive(false);

		bool isImageBox = false;
		if (itemUnits != null)
		{
			for(int i = 0; i < uiIcons.Length; ++i)
			{
				// Items beyond the number of icon slots are dropped; with 3 slots and 5 items only
				// the first 3 are shown.
				if (itemUnits.count <= i)
					continue;

				uiIcons[i].SetActive(true);
				uiIcons[i].Apply(itemUnits[i]);
				isImageBox = true;
			}
		}

		// A zero or negative amount means no icon.
		if (0 < nCash)
		{
			// Each money amount takes the first slot not yet active, in the order cash, gold,
			// mileage, and is skipped when no slot is free; for example, 3 slots with 2 items plus
			// cash and gold show the cash but not the gold.
			for(int i = 0; i < uiIcons.Length; ++i)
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
			for(int i = 0; i < uiIcons.Length; ++i)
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
		// When any icon is shown, the message is shown in the text field of the icon layout
		// instead of the plain text field.
		ApplyMessage(msg, isImageBox);
		ApplyButton(ok, cancel, action);
		ApplyFrame(title);
	}

	private void ApplyMessage(string msg, bool isImageBox)
	{
		// Only one of the two text fields is visible, but both receive the message.
		UIUtil.SetActive(txtMessage, !isImageBox);
		UIUtil.SetActive(txtImageMsg, isImageBox);

		UIUtil.SetText(txtMessage, msg);
		UIUtil.SetText(txtImageMsg, msg);
	}

	private void ApplyFrame(string title)
    {
        string titleMsg = title;
        // A null or empty title falls back to a default string looked up by number.
        if (string.IsNullOrEmpty(titleMsg)) titleMsg = Utility.GetString(900086);
		if (null != frameUI)
			frameUI.SetTitle(titleMsg);
	}

	private void ApplyButton(string ok, string cancel, string action)
	{
		// OK is hidden only for the Cancel type; Cancel shows for OkCancel and Cancel; Action
		// shows only for OkAction.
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

        // Cancel interactivity and the close button are reset on every Apply, so settings from an
        // earlier box do not carry over.
        if (btnCancel != null)
			btnCancel.button.interactable = true;
		SetActiveCloseButton(true);
	}

	public void Break()
	{
		OnBreak();
	}

	private void Show(float delayTime)
	{
		// A positive delay defers showing through Unity's Invoke, which finds DelayShow by its
		// name string; renaming that method breaks delayed boxes without a compile error.
		if (delayTime <= 0f)
			SetActive(true);
		else
			this.Invoke("DelayShow", delayTime);
	}

	private void DelayShow()
	{
		SetActive(true);
	}

	#region Event Handler

	/// <summary>
	/// The callback is copied and cleared before it runs. If the callback opens a new box, the
	/// OnBreak inside Apply finds no callback to fire again, and the new callback that Apply stores
	/// is not wiped afterwards.
	/// </summary>
	private void OnMessage(MsgID msgID)
	{
		SetActive(false);

		if (onMessage != null)
		{
			dgMsgInvoke cb = onMessage;
			onMessage = null;
			cb(msgID);
		}
	}

	/// <summary>
	/// The sound plays after the callback returns.
	/// </summary>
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
    /// Maps the current type to its default result: Ok yields Ok, and OkCancel, OkAction and Cancel
    /// yield Cancel. Any other type does nothing, which leaves the box shown and keeps the
    /// callback.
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

    private void SetActiveCloseButton(bool active)
    {
        if (null != frameUI)
            frameUI.SetCloseButton(active);
    }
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
		public bool isActive
		{
			// False when no GameObject is set; it reads only the object's own active flag, not its
			// parents'.
			get { return (gameObject != null && gameObject.activeSelf); }
		}
        /// <summary>
        /// Item icons show their count in the xCOUNT style and money icons in the COUNT style; both
        /// overloads skip a missing unitIcon.
        /// </summary>
        public void Apply(ItemUnitEx itemUnit)
        {
            if (itemUnit == null)
                return;
			if (unitIcon != null)
				unitIcon.Apply(itemUnit, Unit.UnitItemUI.NameType.xCOUNT);
        }
		public void Apply(MoneyType moneyType, long moneyCount)
		{
			if (moneyCount <= 0)
				return;
			if (unitIcon != null)
			{
				unitIcon.Apply(moneyType, moneyCount, Unit.UnitItemUI.NameType.COUNT);
			}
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
}
