/*
 * Fills the match start panel with each team's emblem and two lineup overall totals per team,
 * taken from the championship manager's match data. It forwards the panel's start event to
 * onMatchStart. Init loads the panel under this object, and Apply does nothing if the panel failed
 * to load.
 */
using UnityEngine;


public class ChampionshipCustomMatchStartSceneUI : UIBase
{
	public ChampionshipCustomMatchStartSceneUI()
	{
	}

	#region Properties

	MatchStartUI matchStartUI
	{
		get;
		set;
	}

	private ChampionshipManager champMgr
	{
		get { return Singleton<ChampionshipManager>.Inst; }
	}

	private Match.DataManager matchMgr
	{
		get { return champMgr.matchMgr; }
	}

	public System.Action onMatchStart
	{
		get;
		set;
	}

	#endregion

	#region Override

	public override void Init()
	{
		base.Init();

		// The panel is loaded only when missing, so Init can run again without creating another
		// one.
		if (null == matchStartUI)
			matchStartUI = MatchStartUI.Load(gameObject);
	}

	#endregion

	#region Method

	public void Apply()
	{
		if (null != matchStartUI)
		{
			var setInfo = matchStartUI.GetSetInfo();

			var awayTeam = matchMgr.teamMgr.awayTeam;
			var homeTeam = matchMgr.teamMgr.homeTeam;

			setInfo.topDataTitle = Manage.Utility.GetString(950058);
			setInfo.botDataTitle = Manage.Utility.GetString(950059);

			// The totals from the true and false calls fill the top and bottom rows respectively,
			// shown as plain integers.
			int awayTop = awayTeam.GetLineupTotalOverall(true);
			int awayBot = awayTeam.GetLineupTotalOverall(false);

			setInfo.awayEmblem = Manage.Emblem.Utility.GetUserEmblem(awayTeam.userEmblemTID);
			setInfo.awayTopData = awayTop.ToString();
			setInfo.awayBotData = awayBot.ToString();

			int homeTop = homeTeam.GetLineupTotalOverall(true);
			int homeBot = homeTeam.GetLineupTotalOverall(false);

			setInfo.homeEmblem = Manage.Emblem.Utility.GetUserEmblem(homeTeam.userEmblemTID);
			setInfo.homeTopData = homeTop.ToString();
			setInfo.homeBotData = homeBot.ToString();

			setInfo.onMatchStart = new System.Action(OnMatchStart);

			matchStartUI.Apply(matchMgr, setInfo);
		}
	}

	#endregion

	#region Event Calls

	void OnMatchStart()
	{
		if (null != onMatchStart)
			onMatchStart();
	}

	#endregion
}
