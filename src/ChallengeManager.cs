/// <summary>
/// The challenge mode's data: this week's content, the daily contents, the account's rank, the
/// main menu ranking, the tie-break contents and the match data of a challenge game.
/// </summary>
public class ChallengeManager
{
	public ChallengeManager()
	{
		weeklyList = new Challenge.WeeklyContentList();
		dailyList = new Challenge.DailyContentList();
		userInfo = new Challenge.UserRankInfo();
		rankers = new MainMenu.RankerEx();
		tieBreakMgr = new Challenge.TieBreak();
		matchDataMgr = new Match.DataManager(Match.GameMode.Challenge);
	}

	public Challenge.WeeklyContentList weeklyList { get; private set; }
	public Challenge.DailyContentList dailyList { get; private set; }
	public Challenge.UserRankInfo userInfo { get; private set; }
	public MainMenu.RankerEx rankers { get; private set; }
	public Challenge.TieBreak tieBreakMgr { get; private set; }
	public Match.DataManager matchDataMgr { get; private set; }

	public Challenge.MainMenuInfo GetMainMenuInfo()
	{
		Challenge.WeeklyContent content = weeklyList.activeContent;

		Challenge.MainMenuInfo info = new Challenge.MainMenuInfo();
		info.isValid = content.isValid;
		info.tID = content.tID;
		info.rank = userInfo.weeklyRank;
		info.achieveValue = content.myAchievement.curr;
		return info;
	}
}
