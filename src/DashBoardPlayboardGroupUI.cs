/*
 * Play board dashboard page: Init sets up its quick-match and club panels, and Apply refreshes
 * both from the dashboard manager's current values.
 */
using UnityEngine;

public class DashBoardPlayboardGroupUI : DashBoardContentUI
{
    [SerializeField] private UserInfoPlayBoardQuickMatchUI quickUI = null;
    [SerializeField] private UserInfoPlayBoardMyClubUI myClubUI = null;

    public override void Init()
    {
        base.Init();

        quickUI.Init();
        myClubUI.Init();
    }

    public override void Apply()
    {
        quickUI.Apply(DataCenter.Inst.dashboardMgr.quickMatchWLD);
        // The club panel takes the team, account, versus and season data together from the same
        // manager.
        myClubUI.Apply(DataCenter.Inst.dashboardMgr.myClubTeamTID, DataCenter.Inst.dashboardMgr.account, DataCenter.Inst.dashboardMgr.versus, DataCenter.Inst.dashboardMgr.season);
    }
}
