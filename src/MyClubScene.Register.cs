/// <summary>
/// The club's other sub-scenes: creation, the auction lists, scouting, team management, skill
/// promotion, the versus game start and the season's info, game end and series end.
/// </summary>
public partial class MyClubScene
{
	/// <summary>
	/// Registers each sub-scene instance under its Type, together with the two flags passed on as
	/// bRootScene and bBackScene. Create is the only one given true for bRootScene.
	/// VersusMatchStart, SeasonMatchFinish and SeasonSeriesResult get false for bBackScene, and all
	/// the others get true. Each constructor receives this scene as its owner, which the sub-scenes
	/// later use to change sub-scene.
	/// </summary>
	partial void OnRegister()
	{
		sceneMgr.Add(new MyClubCreateScene(this, MyClubSubScene.Type.Create, true, false));
		sceneMgr.Add(new MyClubAuctionRecruitScene(this, MyClubSubScene.Type.AuctionRecruit, false, true));
		sceneMgr.Add(new MyClubAuctionInterestScene(this, MyClubSubScene.Type.AuctionInterest, false, true));
		sceneMgr.Add(new MyClubAuctionRegistScene(this, MyClubSubScene.Type.AuctionRegist, false, true));
		sceneMgr.Add(new MyClubAuctionHotIssueScene(this, MyClubSubScene.Type.AuctionHotIssue, false, true));
		sceneMgr.Add(new MyClubRecruitFAPlayerScene(this, MyClubSubScene.Type.RecruitFAPlayer, false, true));
		sceneMgr.Add(new TeamManageLineupScene(this, MyClubSubScene.Type.TeamManageLineup, false, true));
		sceneMgr.Add(new TeamManageStorageManageScene(this, MyClubSubScene.Type.TeamManageStorageManage, false, true));
		sceneMgr.Add(new TeamManageOptionScene(this, MyClubSubScene.Type.TeamManageOption, false, true));
		sceneMgr.Add(new TeamManageStaffScene(this, MyClubSubScene.Type.TeamManageStaff, false, true));
		// Registered under PromoteSkill, as a non-root scene with the back flag set, like the
		// auction, scouting and team management screens.
		sceneMgr.Add(new MyClubPromoteSkillScene(this, MyClubSubScene.Type.PromoteSkill, false, true));
		sceneMgr.Add(new MyClubVersusMatchStartScene(this, MyClubSubScene.Type.VersusMatchStart, false, false));
		sceneMgr.Add(new MyClubSeasonInfoScene(this, MyClubSubScene.Type.SeasonInfo, false, true));
		sceneMgr.Add(new MyClubSeasonMatchFinishScene(this, MyClubSubScene.Type.SeasonMatchFinish, false, false));
		sceneMgr.Add(new MyClubSeasonSeriesResultScene(this, MyClubSubScene.Type.SeasonSeriesResult, false, false));
	}
}
