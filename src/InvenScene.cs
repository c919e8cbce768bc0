/*
 * Drives the team-management inventory panel. Init reserves one child slot, names and wires five
 * tab buttons, and registers Refresh with RefreshUI. Apply then resets the child InvenLineupUI's
 * SetInfo, fills it from MyClubManager's team and roster, and pushes it into the child. Player
 * picks happen inside the child panel, which calls OnSelectPlayer so the storage and auction
 * buttons follow the size of setInfo.selectedList. Button handlers pass setInfo or its selection
 * out through public Action fields set by the owner. TeamManageSetInfo holds separate state for
 * lineup swaps, inventory selection and equipment choice.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

using Manage;

/// <summary>
/// The owner assigns the Action fields; each click handler does nothing when its action is null.
/// </summary>
public class TeamManageInvenSceneUI : UIManager
{
    [SerializeField] private Unit.UnitStringUI unitStrings = null;

    [SerializeField] private Text txtSlotBuy = null;
    [SerializeField] private Image imgSlotBuy = null;

    [SerializeField] private Button button_ToStorage  = null;
    [SerializeField] private Button button_Auction  = null;
    [SerializeField] private Button[] button_Tabs = null;

    public Action onInvenExtend = null;
    public Action<InvenLineupUI.SetInfo> onRegistStorage = null;
    public Action<PlayerBase> onSelectPlayer = null;
    public Action<List<PlayerBase>> onMoveTrade = null;
    public Action<InvenLineupUI.SetInfo> onAuctionRegist = null;
    public Action<MyClubSubScene.Type> onClickTab = null;

    /// <summary>
    /// Created on first use by ActiveInventory in base slot 0 and reused afterwards; Apply and
    /// Refresh return early while it is still null.
    /// </summary>
    private InvenLineupUI invenUI   = null;

    //============================================================================
    public InvenLineupUI.SetInfo setInfo { get { return invenUI != null ? invenUI.setInfo : null; } }
    private MyClubManager myClubMgr { get { return Singleton<MyClubManager>.Inst; } }
    private UserInfo userInfo { get { return Singleton<UserInfo>.Inst; } }

    //============================================================================
    public override void Init()
    {
        // Reserves one base slot before base.Init; ActiveInventory loads into index 0, so the
        // count must stay at least 1.
        NewBases(1);
        base.Init();

        ApplyString();

        SetButtons();

        // Refresh is registered here, and Clear removes it with RefreshUI.Remove(0), so the two
        // calls must be kept in step.
        RefreshUI.Add(Refresh, 0, 0);
    }

    public override void Clear()
    {
        RefreshUI.Remove(0);
        // Resets the child panel's selection state, so the next Apply starts with nothing chosen.
        setInfo.Reset();

        base.Clear();
    }
    
    public void Reset_SelPlayers()
    {
        // Empties only the multi-selection; the buttons keep their state until ApplyButtonRefresh
        // runs again, for example from Refresh.
        setInfo.selectedList.Clear();
        return;
    }

    public void Apply()
    {
        // The child panel is created and shown first so that the invenUI check below can tell
        // whether loading worked.
        ActiveInventory(true);
        MyClub.Utility.SetTeamManageTabs(button_Tabs, MyClubSubScene.Type.TeamManageInven);

        if (invenUI == null)
            return;

        // Reuses the child's existing SetInfo when there is one, and Reset clears its old
        // selection, so each Apply starts with no players selected.
        InvenLineupUI.SetInfo info = setInfo;
        if (info == null)
            info = new InvenLineupUI.SetInfo();
        info.Reset();

        info.teamTID = myClubMgr.teamTID;
        info.teamRoster = myClubMgr.roster;
        info.isUserTeam = true;
        info.isViewMode = false;
        // The child calls this on each selection change, which keeps the action buttons matched to
        // selectedList.
        info.onSelectPlayer = OnSelectPlayer;
        invenUI.Apply(info);

        ApplySlotBuy();
        ApplyButtonRefresh();

        return;
    }

    public void Refresh()
    {
        ActiveInventory(true);

        if (invenUI == null)
            return;

        // Reapplies the current setInfo as it is, so existing selections survive; Apply resets
        // them instead.
        invenUI.Apply(setInfo);
        ApplyButtonRefresh();

        return;
    }

    private void ApplyString()
    {
        Unit.UnitStringUI.Set(unitStrings, 0, 930015);
        Unit.UnitStringUI.Set(unitStrings, 1, 930016);
        Unit.UnitStringUI.Set(unitStrings, 2, 930017);
        Unit.UnitStringUI.Set(unitStrings, 3, 930014);
        return;
    }

    private void ApplySlotBuy()
    {
        // Shows the price from the row fetched with key 2; if the row is missing, the label and
        // icon keep their previous content.
        MyClubInventoryData info = MyClubInventoryTBL.GetData(2);
        if (info == null)
            return;

        UIUtil.SetText(txtSlotBuy, Utility.GetNumberString(info.moneyValue));
        Utility.SetMoneyIcon(imgSlotBuy, (int)info.moneyType);
        return;
    }

    private void ApplyButtonRefresh()
    {
        // Example: with 0 selected both buttons are off, with 1 selected both are on, and with 3
        // selected only the storage button is on.
        UIUtil.SetButtonEnabled(button_ToStorage, setInfo.selectedList.Count > 0);
        UIUtil.SetButtonEnabled(button_Auction, setInfo.selectedList.Count == 1);
        return;
    }

    private InvenLineupUI ActiveInventory(bool bActive)
    {
        // The InvenLineupUI resource is loaded into slot 0 only on the first call, but Init runs
        // on every call, not just after creation.
        if (invenUI == null)
            invenUI = Active<InvenLineupUI>(0, new UIResc("Lineup", "InvenLineupUI"), gameObject);

        if (invenUI != null)
        {
            invenUI.Init();
            invenUI.SetActive(bActive);       

        }

        return invenUI;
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
        if (onInvenExtend != null)
            onInvenExtend();

        return;
    }

    public void OnClickAuction()
    {
        if (setInfo.selectedList.Count <= 0)
            MessageBoxUI.Open(MsgType.Ok, 930495);
        else if (setInfo.selectedList.Count > 1)
            MessageBoxUI.Open(MsgType.Ok, 930496);

        if (onAuctionRegist != null)
            onAuctionRegist(setInfo);
    }

    public void OnClickStorage()
    {
        if (onRegistStorage != null)
            onRegistStorage(setInfo);

        return;
    }

    public void OnClickTrade()
    {
        // Hands over the selectedList itself rather than a copy, so changes the handler makes to
        // it show up in setInfo.
        if (onMoveTrade != null)
            onMoveTrade(setInfo.selectedList);

        return;
    }
    
    /// <summary>
    /// The argument is ignored; only the button states are recomputed.
    /// </summary>
    private void OnSelectPlayer(PlayerBase playerBase)
    {
        ApplyButtonRefresh();
    }

    public void OnLineupManage()
    {
        OnClickTab(MyClubSubScene.Type.TeamManageLineup);
        return;
    }

    /// <summary>
    /// Tab 1 routes to TeamManageStorageManage.
    /// </summary>
    public void OnSecondLineup()
    {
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
        // Highlights the chosen tab before the owner is notified, so the tab bar already shows the
        // new choice while the owner handles it.
        MyClub.Utility.SetTeamManageTabs(button_Tabs, type);

        if (onClickTab != null)
            onClickTab(type);

        return;
    }
}

/// <summary>
/// The constructor creates all four parts, so Reset can call each of them without null checks.
/// </summary>
public class TeamManageSetInfo
{
    public Lineup lineup;
    public Inven inven;
    public Inven storage;
    public EquipInven equipInven;
    
    public TeamManageSetInfo()
    {
        lineup = new Lineup();
        inven = new Inven();
        storage = new Inven();
        equipInven = new EquipInven();
    }

    public void Reset()
    {
        lineup.Reset();
        inven.Reset();
        storage.Reset();
        equipInven.Reset();
    }

    /// <summary>
    /// Holds a multi-selection stored as card UIDs and capped at maxSelCount, plus a separate
    /// single selected player.
    /// </summary>
    public class Inven
    {
        public Inven()
        {
            selPlayers = new List<int>();
            // The setter is private and nothing else changes it, so AddPlayer refuses an eleventh
            // card.
            maxSelCount = 10;
        }

        public PlayerBase selPlayer         { get; private set; }
        public List<int> selPlayers         { get; private set; }
        public int maxSelCount              { get; private set; }
        public int selCount                 { get { return selPlayers == null ? 0 : selPlayers.Count; } }

        public bool isSelected              { get { return selPlayer != null ? true : false; } }
        public bool isSelectedPlayers       { get { return selPlayers != null ? true : false; } }
        
        public void Reset()
        {
            selPlayer = null;
            selPlayers.Clear();
            return;
        }
        
        /// <summary>
        /// Toggles a card. A card that is already selected is removed even when a limit is reached.
        /// Otherwise the count cap is checked before the remaining-space check, and each refusal
        /// opens a message and adds nothing.
        /// </summary>
        public void AddPlayer(PlayerBase pBase, int remainCount)
        {
            if (IsIncludePlayer(pBase) == true)
            {
                selPlayers.Remove(pBase.cardUID);
                return;
            }

            if (IsMaxSelCount() == true)
            {
                MessageBoxUI.Open(MsgType.Ok, "선택 가능한 최대 갯수입니다");
                return;
            }

            if (IsMaxStorage(remainCount) == true)
            {
                MessageBoxUI.Open(MsgType.Ok, "2군 보관함이 꽉 찼습니다");
                return;
            }
            
            if (selPlayers != null)
                selPlayers.Add(pBase.cardUID);
        }

        /// <summary>
        /// Single-select toggle: picking the current player clears it, picking another player
        /// replaces it, and picking with nothing selected sets it.
        /// </summary>
        public void SetPlayer(PlayerBase pBase)
        {
            if (isSelected == true)
            {
                if (IsEquals(pBase) == true)
                    SetSelectPlayer(null);
                else
                    SetSelectPlayer(pBase);
            }
            else
            {
                SetSelectPlayer(pBase);
            }
        }

        private void SetSelectPlayer(PlayerBase pBase)
        {
            selPlayer = pBase;
        }
        //============================================================================     
        private bool IsEquals(PlayerBase pBase)
        {
            return selPlayer == pBase ? true : false;
        }

        private bool IsIncludePlayer(PlayerBase pBase)
        {
            // Matches on cardUID, so two PlayerBase objects with the same cardUID count as the
            // same card.
            for (int i = 0; i < selPlayers.Count; ++i)
            {
                if (selPlayers[i] == pBase.cardUID)
                    return true;
            }
            
            return false;
        }

        private bool IsMaxStorage(int count)
        {
            // Example: remainCount 3 with 3 already selected gives selcount 4, and 3 < 4 refuses
            // the pick; with 2 selected, 3 < 3 is false and the pick is allowed.
            int selcount = selCount + 1;    //전선택된 카운트와 현재선택 더함
            return count < selcount ? true : false;
        }

        private bool IsMaxSelCount()
        {
            // Example: with maxSelCount 10 and 10 selected, 10 <= 10 means the cap is reached.
            return maxSelCount <= selCount ? true : false;
        }
    }

    /// <summary>
    /// Tracks a two-player swap: scrPlayerBase is picked first and descPlayerBase second, and
    /// IsAlterable checks whether the pair may be exchanged under lineupType.
    /// </summary>
    public class Lineup
    {
        public enum LineupType
        {
            Pitcher = 0,
            Batter,
        }

        public LineupType lineupType            = LineupType.Pitcher;
        public PlayerBase scrPlayerBase         { get; private set; }
        public PlayerBase descPlayerBase        { get; private set; }
        public bool isSelScrPlayerBase          { get { return scrPlayerBase != null; } }
        public bool isSelDescPlayerBase         { get { return descPlayerBase != null; } }

        public void Reset()
        {
            lineupType = LineupType.Pitcher;
            scrPlayerBase = null;
            descPlayerBase = null;
        }

        public void ClearSelect()
        {
            scrPlayerBase = null;
            descPlayerBase = null;
        }
        //============================================================================     
        public void SetPlayer(PlayerBase pb)
        {
            // Trace: with nothing selected, the pick becomes scr. Picking scr again clears it only
            // while desc is empty. Picking desc again clears desc. Any other player becomes or
            // replaces desc. That branch never clears scr, so the second if only fires on the very
            // first pick.
            if (isSelScrPlayerBase == true)
            {
                if (scrPlayerBase == pb)
                {
                    if (isSelDescPlayerBase == true)
                    {
                        // While a second player is chosen, the first stays locked; the second has
                        // to be cleared first.
                        return;
                    }
                    SetScrPlayerBase(null);
                    return;
                }

                if (descPlayerBase == pb)
                {
                    SetDescPlayerBase(null);
                    return;
                }

                SetDescPlayerBase(pb);
            }

            if (isSelScrPlayerBase == false)
                SetScrPlayerBase(pb);
        }

        public bool IsAlterable()
        {
            // Returns true only when all the rules below pass. In a Pitcher lineup both players
            // must have isPitcher set; in a Batter lineup neither may.
            if (isSelDescPlayerBase == true && isSelDescPlayerBase == true)
            {
                //투수와 타자를 교체하는건가 방어
                if (lineupType == LineupType.Pitcher)
                {
                    if (descPlayerBase.isPitcher != true || scrPlayerBase.isPitcher != true)
                    {
                        Debug.LogError("타자와 투수를 교체할 수 없습니다");
                        return false;
                    }
                }

                if (lineupType == LineupType.Batter)
                {
                    if (descPlayerBase.isPitcher == true || scrPlayerBase.isPitcher == true)
                    {
                        Debug.LogError("타자와 투수를 교체할 수 없습니다");
                        return false;
                    }
                }


                // The same cardTID on both sides is refused, even when they are different card
                // instances.
                if (scrPlayerBase.cardTID == descPlayerBase.cardTID)
                {
                    Debug.LogError("동일한 선수가 이미 등록되어 있습니다");
                    return false;
                }

                //포지션이 같은 선수를 보호
                if (scrPlayerBase.IsPitcher() == false)
                {
                    if (scrPlayerBase.position == descPlayerBase.position)
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        private void SetScrPlayerBase(PlayerBase pb)
        {
            scrPlayerBase = pb;
            return;
        }

        private void SetDescPlayerBase(PlayerBase pb)
        {
            descPlayerBase = pb;
            return;
        }

        private bool IsPitcher()
        {
            return false;
        }

        private bool IsBatter()
        {
            return false;
        }
        //============================================================================     
    }
    
    public  class Storage
    {
        public Storage()
        {

        }
    }

    /// <summary>
    /// Holds one equipment choice as a type and a uID; Reset returns it to MyClub.EquipType.None
    /// and 0.
    /// </summary>
    public class EquipInven
    {
        public MyClub.EquipType type;
        public int uID;

        public EquipInven()
        {

        }

        public void Reset()
        {
            type = MyClub.EquipType.None;
            uID = 0;
        }

        public void SetEquip(MyClub.EquipType type, int uID)
        {
            this.type = type;
            this.uID = uID;
        }
    }
}
