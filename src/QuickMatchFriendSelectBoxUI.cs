/*
 * Popup for choosing a friend for a quick match, organized into main tabs. Open activates the
 * popup through MainUI and applies the saved SetInfo. Applying shows the tab that matches
 * curMainTab, updates the tab buttons and asks the server for friend info. A tab click changes
 * curMainTab and reapplies the tabs. The static helpers look the instance up through MainUI to
 * refresh, query or close it.
 */
using Unit;

using UnityEngine;
using UnityEngine.UI;


public class QuickMatchFriendSelectBoxUI : UIBase
{
    [SerializeField] private PopupFrameUI frameUI = null;
    [SerializeField] private UnitStringUI unit_Strings = null;
    [SerializeField] private QuickMatchFriendSelectTabUI[] tabUIs = null;
    [SerializeField] private Button[] button_Tabs = null;

    private QuickMatchFriendSelectBox.SetInfo mSetInfo;

    public QuickMatchFriendSelectBox.SetInfo setInfo
    {
        get { return mSetInfo; }
    }

    public override void Init()
    {
        base.Init();

        InitString();
        InitMainTab();

        if (null != frameUI)
        {
            frameUI.Init();
        }
    }

    public override bool Shuts()
    {
        ClosePopup();
        return true;
    }

    private void Apply(QuickMatchFriendSelectBox.SetInfo setInfo)
    {
        this.mSetInfo = setInfo;
        // A null SetInfo is still stored, but nothing is drawn and no request is sent.
        if (mSetInfo == null)
        {
            return;
        }

        //title
        frameUI.Apply(991085);

        //maintab
        ApplyMainTab();
        AdjustMainTab(mSetInfo.curMainTab);

        // The friend info request goes out every time the popup is applied, so each opening asks
        // for fresh data.
        Singleton<DataGlobalProtocol>.Inst.OnSend_R_FRIEND_INFO();
    }

    private void Refresh()
    {
        // Only the first active tab is refreshed; the loop stops after it.
        for (int i = 0; i < tabUIs.Length; ++i)
        {
            if (tabUIs[i].isActive)
            {
                tabUIs[i].Refresh();
                break;
            }
        }
    }

    private void ClosePopup()
    {
        SetActive(false);
    }

    private void InitString()
    {
        //root title
        Unit.UnitStringUI.Set(unit_Strings, 0, 991002);

        //friend
        Unit.UnitStringUI.Set(unit_Strings, 1, 991070);
    }

    //maintabs
    private void InitMainTab()
    {
        for (int i = 0; i < tabUIs.Length; ++i)
        {
            var mainTab = tabUIs[i].mainTab;
            if (mainTab == QuickMatchFriendSelectBox.MainTab.Friend)
            {
                // The Friend tab object must be a QuickMatchFriendListUI, because the as-cast
                // result is used without a null check.
                var listUI = tabUIs[i] as QuickMatchFriendListUI;
                listUI.onDetailBox = OnDetailBox;
            }
        }
    }

    private void ApplyMainTab()
    {
        for (int i = 0; i < tabUIs.Length; ++i)
        {
            // Tabs whose mainTab equals curMainTab are shown and the others hidden. Each shown tab
            // has friend search mode turned off and then receives the current SetInfo.
            tabUIs[i].SetActive(tabUIs[i].mainTab == setInfo.curMainTab);
            if (tabUIs[i].isActive)
            {
                setInfo.friendMgr.SetSearchMode(false);
                tabUIs[i].Apply(setInfo);
            }
        }
    }

    private void AdjustMainTab(QuickMatchFriendSelectBox.MainTab mainTab)
    {
        for (int i = 0; i < button_Tabs.Length; ++i)
        {
            // Button index must match the MainTab enum value. The selected button is made
            // non-interactable so it can't be pressed again.
            bool select = (i == (int)mainTab);
            button_Tabs[i].interactable = !select;

            ColorSetterUtil.SetColorSetter(button_Tabs[i], (select) ? ColorSetter.State.ChapionCup_Tap_Normal : ColorSetter.State.ChapionCup_Tap_Selected);
        }
    }

    private void OnSelectMainTab(QuickMatchFriendSelectBox.MainTab mainTab)
    {
        // curMainTab is set first because ApplyMainTab reads it to decide which tab to show.
        setInfo.curMainTab = mainTab;

        AdjustMainTab(mainTab);
        ApplyMainTab();
    }

    public void OnClickFriendTab()
    {
        OnSelectMainTab(QuickMatchFriendSelectBox.MainTab.Friend);
    }

    public void OnClickUnionTab()
    {
        // The union tab only shows a message box and leaves curMainTab unchanged.
        MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetString(992003));
    }

    public void OnSelectSound()
    {
        AppSound.PlayUISound(UIEffectSound.MenuSelect);
    }

    public void OnClickClose()
    {
        ClosePopup();
    }

    
    private void OnDetailBox(int friendID)
    {
        // Requests game info for the friend's account; InitMainTab wires this in as the Friend
        // tab's detail callback.
        DataGlobalProtocol.Inst.OnSend_R_ACCOUNT_GAMEINFO(friendID);
    }

    ///////////////////////////// STATIC ////////////////////////////////
    public static bool isOpen
    {
        get
        {
            QuickMatchFriendSelectBoxUI ui = MainUI.GetUI<QuickMatchFriendSelectBoxUI>(UI.QuickMatchFriendSelectBoxUI);
            return (null != ui && ui.isActive);
        }
    }

    public static QuickMatchFriendSelectBox.SetInfo GetSetInfo()
    {
        QuickMatchFriendSelectBoxUI ui = MainUI.GetUI<QuickMatchFriendSelectBoxUI>(UI.QuickMatchFriendSelectBoxUI);
        if (null != ui)
        {
            var setInfo = ui.setInfo;
            // Reusing the existing SetInfo keeps the last selected tab when the popup is reopened.
            // A new SetInfo is made only when the popup or its SetInfo doesn't exist yet.
            return (setInfo == null) ? new QuickMatchFriendSelectBox.SetInfo() : setInfo;
        }

        return new QuickMatchFriendSelectBox.SetInfo();
    }

    public static QuickMatchFriendSelectBoxUI Open()
    {
        QuickMatchFriendSelectBoxUI ui = MainUI.ActiveUI<QuickMatchFriendSelectBoxUI>(UI.QuickMatchFriendSelectBoxUI, new UIResc("QuickMatch", "QuickMatchFriendSelectBoxUI"), 950);
        if (null != ui)
        {           
            ui.Apply(QuickMatchFriendSelectBoxUI.GetSetInfo());
        }

        return ui;
    }


    /// <summary>
    /// Refreshes the open tab without reapplying SetInfo or resending the friend request.
    /// </summary>
    public static QuickMatchFriendSelectBoxUI Active()
    {
        QuickMatchFriendSelectBoxUI ui = MainUI.GetUI<QuickMatchFriendSelectBoxUI>(UI.QuickMatchFriendSelectBoxUI);
        if (null != ui)
        {
            ui.Refresh();
        }

        return ui;
    }

    public static bool IsActive()
    {
        QuickMatchFriendSelectBoxUI ui = MainUI.GetUI<QuickMatchFriendSelectBoxUI>(UI.QuickMatchFriendSelectBoxUI);
        return (null != ui) && ui.isActive;
    }

    public static void Close()
    {
        QuickMatchFriendSelectBoxUI ui = MainUI.GetUI<QuickMatchFriendSelectBoxUI>(UI.QuickMatchFriendSelectBoxUI);
        if (null != ui)
        {
            ui.ClosePopup();
        }
    }
}
