/*
 * Shows a team lineup list under a tab header and lets the user pick two players to swap. The
 * picks are kept in setInfo as a source player and a destination player. Once both are set, the
 * change dialog opens, and its callback clears the picks and reloads the list. In view mode,
 * selection and long press do nothing.
 */
using UnityEngine;

public class UserLineupViewListUI : UIBase
{
    [SerializeField] private LineupManageTopUI     lineupTopUI;
    [SerializeField] private LineupManageListUI    lineupListUI;
    
    // Properties.
    public LineupUI.SetInfo setInfo { get; private set; }

    /// <summary>
    /// False when setInfo is null.
    /// </summary>
    private bool isView => (null != setInfo) && setInfo.isViewMode;

    /// <summary>
    /// Both IDs fall back to 0 when nothing is picked, and the list receives them as the pair of
    /// highlighted cards.
    /// </summary>
    private int srcUniqueID => (null == setInfo || null == setInfo.changeSrcPlayer) ? 0 : setInfo.changeSrcPlayer.cardUID;
    private int dstUniqueID => (null == setInfo || null == setInfo.changeDstPlayer) ? 0 : setInfo.changeDstPlayer.cardUID;

    // Override methods.
    public override void Init()
    {
        base.Init();

        if (null != lineupTopUI) {
            lineupTopUI.Init();
            lineupTopUI.onTabChange = OnTabChange;
        }

        if (null != lineupListUI) {
            lineupListUI.Init();
            lineupListUI.onSelectPlayer = OnSelectPlayer;
            lineupListUI.onLongPress = OnLongPressPlayer;
        }

    }

    // Methods.
    public static UserLineupViewListUI Active(UIManager uiMgr, int index, GameObject goUIParents = null)
    {
        if (null != uiMgr) {
            // Returns null when no UI manager is given; otherwise it asks the manager to activate
            // the panel from this resource path at the given index.
            return uiMgr.Active<UserLineupViewListUI>(index, new UIResc("Lineup", "UserLineup", "UserLineupViewListUI"), goUIParents);
        }
        return default(UserLineupViewListUI);
    }

    public void Apply(LineupUI.SetInfo setInfo)
    {
        this.setInfo = setInfo;
        if (null == setInfo) {
            return;
        }
        ApplyTop();
        ApplyLineup();
    }

    private void ApplyTop()
    {
        if (null != lineupTopUI) {
            lineupTopUI.Apply(setInfo.mainTab);
        }
    }

    private void ApplyLineup()
    {
        if (null == lineupListUI) {
            return;
        }
        // The second argument is true here and after a completed swap, and false after a cancelled
        // one.
        lineupListUI.Apply(setInfo, true);
        lineupListUI.SetActiveGraph(false);   // 그래프는 사용하지 않는다.
    }

    private void OnTabChange(LineupUI.MainTab mainTab)
    {
        if(null == setInfo) {
            return;
        }
        // Picking the tab that is already shown does nothing.
        if (setInfo.mainTab == mainTab) {
            return;
        }
        setInfo.mainTab = mainTab;
        ApplyLineup();
    }

    private void OnSelectPlayer(PlayerBase playerBase)
    {
        if(isView) {
            return;
        }
        // With no source, the pick becomes the source. Picking the source again drops it and
        // promotes any destination to source. Picking the destination again drops it. Any other
        // pick sets or replaces the destination. Example: picking A then B makes A the source and
        // B the destination; picking A again leaves B as source and no destination.
        if (null == setInfo.changeSrcPlayer) {
            setInfo.changeSrcPlayer = playerBase;
        } else if (setInfo.changeSrcPlayer.cardUID == playerBase.cardUID) {
            setInfo.changeSrcPlayer = null;      
            if (null != setInfo.changeDstPlayer) {
                setInfo.changeSrcPlayer = setInfo.changeDstPlayer;
                setInfo.changeDstPlayer = null;
            }            
        } else if ((null != setInfo.changeDstPlayer) && (setInfo.changeDstPlayer.cardUID == playerBase.cardUID)) {
            setInfo.changeDstPlayer = null;
        } else {
            setInfo.changeDstPlayer = playerBase;
        }

        // 선택 결과를 반영한다.
        if (lineupListUI != null)
        {
            lineupListUI.SetSelectCard(srcUniqueID, dstUniqueID);
        }
        OnFinishSelected();
    }

    private void OnFinishSelected()
    {
        // Opens the change dialog only when both picks exist. The dialog gets the roster, the team
        // and OnResetSelected as its refresh callback.
        if ((null != setInfo.changeSrcPlayer) && (null != setInfo.changeDstPlayer)) {
            setInfo.changeInfo.teamRoster = setInfo.teamRoster;
            setInfo.changeInfo.onRefresh  = OnResetSelected;
            setInfo.changeInfo.teamTID    = setInfo.teamTID;
            LineupChangeUI.Open(setInfo.changeInfo);
        }
    }

    /// <summary>
    /// Called back by the change dialog. The picks are cleared first, so each SetSelectCard sends
    /// 0, 0 and removes the highlights. isChanged chooses true or false as the second argument when
    /// the list is reapplied.
    /// </summary>
    private void OnResetSelected(bool isChanged)
    {
        setInfo.changeSrcPlayer = null;
        setInfo.changeDstPlayer = null;
        // 전체 리스트로 다시 활성화한다.
        setInfo.currentFilter = 0;
        
        if (lineupListUI != null)
        {
            lineupListUI.SetSelectCard(srcUniqueID, dstUniqueID);
        }

        // 선택 결과를 반영한다.
        if (lineupListUI != null)
        {
            lineupListUI.SetSelectCard(srcUniqueID, dstUniqueID);
            if (isChanged) {
                lineupListUI.Apply(setInfo, true);
            } else {
                lineupListUI.Apply(setInfo, false);
            }
        }
    }

    /// <summary>
    /// A long press makes the pressed player the only source and drops any destination, so
    /// OnFinishSelected finds no destination and opens no dialog.
    /// </summary>
    private void OnLongPressPlayer(PlayerBase playerBase)
    {
        if (isView) {
            return;
        }
        setInfo.changeSrcPlayer = playerBase;
        setInfo.changeDstPlayer = null;

        // 선택 결과를 반영.
        if (lineupListUI != null)
        {
            lineupListUI.SetSelectCard(srcUniqueID, dstUniqueID);
        }
        OnFinishSelected();
    }

}
