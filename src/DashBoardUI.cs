/// <summary>
/// The account's dashboard box over the main menu. It opens by itself once per visit to the main
/// menu, unless the player turned that off or the account was just made.
/// </summary>
public class DashBoardUI : PopupBase
{
	public static void AutoOpen()
	{
		DashBoardManager dashboardMgr = DataCenter.Inst.dashboardMgr;
		if (GameSetting.isIgnoreAutoOpenDashBoard || dashboardMgr.isEnterOpen || null == dashboardMgr.account)
			return;

		dashboardMgr.isEnterOpen = true;
		Open();
	}

	public static DashBoardUI Open()
	{
		return MainUI.ActiveUI<DashBoardUI>(UI.DashBoardUI, new UIResc("MainMenu", "DashBoard", "DashBoardUI"), 950);
	}

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}
}
