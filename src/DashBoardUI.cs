using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The account's dashboard box (one's own, from the top bar, or a friend's): the profile with
/// name, emblem, level and exp, then a content at a time: the play boards (quick match and club
/// records) or the mastery boards. It opens by itself once per visit to the main menu, unless the
/// player turned that off or the account was just made.
/// </summary>
public class DashBoardUI : PopupBase
{
	public enum Content
	{
		PlayBoard,
		Mastery,
	}

	[SerializeField] private PopupFrameUI frameUI = null;
	[SerializeField] private DashBoardUserNameUI userNameUI = null;
	[SerializeField] private UserInfoGroupUI userInfoUI = null;
	[SerializeField] private Button[] button_Contents = null;
	[SerializeField] private DashBoardPlayboardGroupUI playboardGroupUI = null;
	[SerializeField] private DashBoardMasteryGroupUI masteryGroupUI = null;

	private Content content = Content.PlayBoard;

	private DashBoardManager dashboardMgr { get { return DataCenter.Inst.dashboardMgr; } }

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
		DashBoardUI ui = MainUI.ActiveUI<DashBoardUI>(UI.DashBoardUI, new UIResc("MainMenu", "DashBoard", "DashBoardUI"), 950);
		if (null != ui)
			ui.Apply();
		return ui;
	}

	/// <summary>
	/// The mastery boards again, after the mastery reply or a page reset.
	/// </summary>
	public static void RefreshMastery()
	{
		DashBoardUI ui = MainUI.GetUI<DashBoardUI>(UI.DashBoardUI);
		if (null != ui && ui.isActive && Content.Mastery == ui.content)
			ui.ApplyContent();
	}

	public override void Init()
	{
		base.Init();

		if (null != frameUI)
			frameUI.Init();
		if (null != userNameUI)
			userNameUI.Init();
		if (null != playboardGroupUI)
			playboardGroupUI.Init();
		if (null != masteryGroupUI)
			masteryGroupUI.Init();
	}

	public void Apply()
	{
		DashBoardManager.Account account = dashboardMgr.account;
		if (null == account)
			return;

		if (null != userNameUI)
			userNameUI.Apply(account);
		if (null != userInfoUI)
		{
			// The level's exp counts from the exp the levels below it took.
			UserLevelData level = UserLevelTBL.GetData(account.accountExp);
			UserInfoGroupUI.SetInfo info = new UserInfoGroupUI.SetInfo();
			info.accountLevel = account.accountLevel;
			info.accountName = account.accountName;
			info.currExp = (null == level) ? 0 : account.accountExp - (level.accExp - level.exp);
			info.maxExp = (null == level) ? 0 : level.exp;
			userInfoUI.Apply(info);
		}

		// Only one's own masteries can be looked at.
		UIUtil.SetActive(button_Contents.Length > (int)Content.Mastery ? button_Contents[(int)Content.Mastery] : null, account.isMine);
		content = Content.PlayBoard;
		ApplyContent();
	}

	private void ApplyContent()
	{
		for (int i = 0; i < button_Contents.Length; ++i)
			button_Contents[i].interactable = (i != (int)content);

		UIUtil.SetActive(playboardGroupUI, Content.PlayBoard == content);
		UIUtil.SetActive(masteryGroupUI, Content.Mastery == content);

		DashBoardContentUI ui = (Content.PlayBoard == content) ? (DashBoardContentUI)playboardGroupUI : masteryGroupUI;
		if (null != ui)
			ui.Apply();
	}

	public void OnClickPlayBoard()
	{
		AppSound.PlayUISound(UIEffectSound.MenuSelect);
		content = Content.PlayBoard;
		ApplyContent();
	}

	/// <summary>
	/// The boards show once the account's masteries came from the server.
	/// </summary>
	public void OnClickMastery()
	{
		AppSound.PlayUISound(UIEffectSound.MenuSelect);
		content = Content.Mastery;
		ApplyContent();
		Net.GProtocol.OnSend_R_ACCOUNT_PLAYBOARD_MASTERY(Singleton<UserInfo>.Inst.accountID);
	}

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}
}
