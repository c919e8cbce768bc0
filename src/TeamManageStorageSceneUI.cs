/*
 * Shows the second-team storage panel. Init reserves one child slot and names and wires five tab
 * buttons. Apply resets the SecondLineupUI's SetInfo, fills it from MyClubManager, then sets the
 * count, slot price, move button and staff text. The child panel reports selection changes and
 * register requests back here, and the button handlers forward them through public Action fields
 * to the owning scene. Update counts down the storage staff timer each frame once Apply has found
 * it valid and unexpired.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

using Manage;

public class TeamManageStorageSceneUI : UIManager
{
    [SerializeField] private Unit.UnitStringUI unitStrings = null;

    [SerializeField] private Text txtCountValue = null;
    [SerializeField] private Text txtSlotBuy    = null;
    [SerializeField] private Text textStaff     = null;
    [SerializeField] private Image imgSlotBuy   = null;

    [SerializeField] private Button btnToInven      = null;
    [SerializeField] private Button[] button_Tabs   = null;

    public Action onStorageExtend           = null;
    public Action<SecondLineupUI.SetInfo> onToInven = null;
    public Action onOpenRegistBox = null;
    public Action onClickStaff = null;
    public Action<MyClubSubScene.Type> onClickTab = null;

    private SecondLineupUI sndLineupUI = null;

    /// <summary>
    /// Starts true, so Update stays idle until Apply reads an unexpired staff timer; it is set back
    /// to true on expiry, so ClearStorageCoach runs once.
    /// </summary>
    private bool isExpireStaff = true;
    //============================================================================
    public SecondLineupUI.SetInfo setInfo { get { return sndLineupUI != null ? sndLineupUI.setInfo : null; } }
    
    private MyClubManager myClubMgr { get { return Singleton<MyClubManager>.Inst; } }
    private UserInfo userInfo { get { return Singleton<UserInfo>.Inst; } }

    /// <summary>
    /// May be null, so each use checks it together with isVaild.
    /// </summary>
    private MyClub.TeamStaffInfo staffInfo { get { return myClubMgr.teamStaff.farm; } }

    //============================================================================
    public override void Init()
    {
        NewBases(1);
        base.Init();

        ApplyString();

        SetButtons();
        return;
    }

    public override void Clear()
    {
        base.Clear();
    }
    
    private void Update()
    {
        // Each frame this rewrites the staff text so the remaining time counts down; on expiry it
        // clears the coach and writes the text once more.
        if (isExpireStaff != true && staffInfo != null && staffInfo.isVaild == true)
        {
            SetStaff();

            if (staffInfo.remainTimer.isExpire == true)
            {
                isExpireStaff = true;
                myClubMgr.ClearStorageCoach();
                SetStaff();
            }
        }
    }

    public void Apply()
    {
        ActiveSecondLineup(true);
        MyClub.Utility.SetTeamManageTabs(button_Tabs, MyClubSubScene.Type.TeamManageStorage);

        if (sndLineupUI == null)
            return;

        // Reuses and resets the child's SetInfo, so Apply drops any current selection.
        SecondLineupUI.SetInfo info = setInfo;
        if (info == null)
            info = new SecondLineupUI.SetInfo();
        info.Reset();

        info.teamTID = myClubMgr.teamTID;
        info.teamRoster = myClubMgr.roster;
        info.isUserTeam = true;
        info.isViewMode = false;
        info.onSelectPlayer = OnSelectPlayer;
        // Register requests from the child panel go through OnOpenRegistBox to onOpenRegistBox.
        info.onOpenRegistBox = OnOpenRegistBox;

        sndLineupUI.Apply(info);

        // isExpireStaff changes here only when the staff entry is valid; otherwise it keeps its
        // previous value.
        if (staffInfo != null && staffInfo.isVaild == true)
        {
            isExpireStaff = staffInfo.remainTimer.isExpire;
        }

        ApplyCount();
        ApplySlotBuy();
        ApplyToInvenButton();
        SetStaff();

        return;
    }

    public void Refresh()
    {
        ActiveSecondLineup(true);

        if (sndLineupUI == null)
            return;

        // Reapplies the existing setInfo, so the selection is kept, and skips the slot price and
        // staff text.
        sndLineupUI.Apply(setInfo);
        ApplyCount();
        ApplyToInvenButton();

        return;
    }

    private void ApplyString()
    {
        Unit.UnitStringUI.Set(unitStrings, 0, 930022);
        Unit.UnitStringUI.Set(unitStrings, 1, 930014);

        UIUtil.SetButtonName(button_Tabs[0], 930626);
        UIUtil.SetButtonName(button_Tabs[1], 930627);
        UIUtil.SetButtonName(button_Tabs[2], 930628);
        UIUtil.SetButtonName(button_Tabs[3], 930629);
        UIUtil.SetButtonName(button_Tabs[4], 930630);
        return;
    }

    private void ApplyCount()
    {
        // Shows storageCount against storageMaxCount from the roster in setInfo, which Apply must
        // have set first.
        UIUtil.SetText(txtCountValue, Utility.GetStringFormat(930013, setInfo.teamRoster.storageCount, setInfo.teamRoster.storageMaxCount));
        return;
    }

    private void ApplySlotBuy()
    {
        // Reads the row with key 1, the same row TeamManageStorageScene.OnStorageExtend uses for
        // its price, so the label and the confirmation show the same amount.
        MyClubInventoryData info = MyClubInventoryTBL.GetData(1);
        if (info == null)
            return;

        UIUtil.SetText(txtSlotBuy, Utility.GetNumberString(info.moneyValue));
        Utility.SetMoneyIcon(imgSlotBuy, (int)info.moneyType);
        return;
    }

    private void ApplyToInvenButton()
    {
        // The move-to-inventory button is enabled when at least one player is selected.
        UIUtil.SetButtonEnabled(btnToInven, setInfo.selectedList.Count > 0);
        return;
    }

    private void SetStaff()
    {
        if (staffInfo != null && staffInfo.isVaild == true)
        {
            // rate is multiplied by 100 for display; for example, 0.15 shows as 15.
            string storageStaffSTR = Utility.GetStringFormat(930621, MyClub.Utility.GetStaffGradeName(staffInfo.grade)
                , staffInfo.rate * 100d, Utility.ToExpireTimerString(staffInfo.remainTimer));
            
            UIUtil.SetText(textStaff, storageStaffSTR);
        }
        else            
        {
            // Fallback text used when there is no valid storage staff.
            UIUtil.SetText(textStaff, Utility.GetStringFormat(930112, Utility.GetString(930114)));
        }
    }

    private SecondLineupUI ActiveSecondLineup(bool bActive)
    {
        // The child is created and initialised only once; later calls just set its visibility.
        if (sndLineupUI == null)
        {
            sndLineupUI = Active<SecondLineupUI>(0, new UIResc("Lineup", "SecondLineupUI"), gameObject);
            sndLineupUI.Init();
        }

        if (sndLineupUI != null)
            sndLineupUI.SetActive(bActive);       

        return sndLineupUI;
    }

    //============================================================================
    private void SetButtons()
    {
        // A null array skips all tab setup; otherwise indexes 0 to 4 are used, so the array needs
        // at least five buttons.
        if (button_Tabs == null)
            return;

        for (int i = 0; i < button_Tabs.Length; ++i)
        {
            // Existing listeners are removed first so that running Init again does not attach each
            // handler twice.
            button_Tabs[i].onClick.RemoveAllListeners();
        }

        button_Tabs[0].onClick.AddListener(this.OnLineupManage);
        button_Tabs[1].onClick.AddListener(this.OnSecondLineup);
        button_Tabs[2].onClick.AddListener(this.OnInventory);
        button_Tabs[3].onClick.AddListener(this.OnTeamOption);
        button_Tabs[4].onClick.AddListener(this.OnStaffManage);

        UIUtil.SetButtonName(button_Tabs[0], 930626);
        UIUtil.SetButtonName(button_Tabs[1], 930627);
        UIUtil.SetButtonName(button_Tabs[2], 930628);
        UIUtil.SetButtonName(button_Tabs[3], 930629);
        UIUtil.SetButtonName(button_Tabs[4], 930630);

        return;
    }

    public void OnClickExtend()
    {
        if (onStorageExtend != null)
            onStorageExtend();

        return;
    }

    public void OnClickToInven()
    {
        if (onToInven != null)
            onToInven(setInfo);
        
        return;
    }

    private void OnOpenRegistBox()
    {
        if (onOpenRegistBox != null)
            onOpenRegistBox();

        return;
    }

    public void OnClickStaff()
    {
        if (onClickStaff != null)
            onClickStaff();

        return;
    }

    private void OnSelectPlayer(PlayerBase playerBase)
    {
        // The argument is ignored; only the move button state is recomputed.
        ApplyToInvenButton();
    }

    public void OnLineupManage()
    {
        OnClickTab(MyClubSubScene.Type.TeamManageLineup);
        return;
    }

    public void OnSecondLineup()
    {
        // Tab 1 routes to TeamManageStorageManage.
        OnClickTab(MyClubSubScene.Type.TeamManageStorageManage);
        return;
    }

    public void OnInventory()
    {
        OnClickTab(MyClubSubScene.Type.TeamManageInven);
        return;
    }

    public void OnTeamOption()
    {
        OnClickTab(MyClubSubScene.Type.TeamManageOption);
        return;
    }

    public void OnStaffManage()
    {
        OnClickTab(MyClubSubScene.Type.TeamManageStaff);
        return;
    }

    private void OnClickTab(MyClubSubScene.Type type)
    {
        // Highlights the chosen tab before the owner is notified; the owning scene then changes
        // sub-scene.
        MyClub.Utility.SetTeamManageTabs(button_Tabs, type);

        if (onClickTab != null)
            onClickTab(type);

        return;
    }
}
