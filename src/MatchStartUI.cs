/*
 * Builds the pre-match screen with the stadium, both teams, and either normal match info or the
 * placement round and record. A caller gets the screen's reusable SetInfo from GetSetInfo, which
 * clears it, then fills it and passes it to Apply with the Match.DataManager. Apply writes the
 * titles and hands each side's data to its MatchStartTeamUI. Init must run first so the string
 * labels are set, both team panels are initialised and setInfo exists.
 */
using UnityEngine;

using Unit;
using Lorrotix.UI;
using System;

public class MatchStartUI : UIBase
{
	/// <summary>
	/// Reset clears the sprites, texts and callback but leaves isPlacement and versusType as they
	/// were.
	/// </summary>
	public class SetInfo
	{
		public Sprite	awayEmblem;
		public Sprite	homeEmblem;
		public string	topDataTitle;
		public string	botDataTitle;
		public string	awayTopData;
		public string	awayBotData;
		public string	homeTopData;
		public string	homeBotData;
		public bool		isPlacement;

		public Action	onMatchStart;
		/// <summary>
		/// Max is the starting value; versusType is read only for placement matches.
		/// </summary>
		public MyClub.VersusType versusType = MyClub.VersusType.Max;

		public void Reset()
		{
			awayEmblem = null;
			homeEmblem = null;
			topDataTitle = null;
			botDataTitle = null;
			awayTopData = null;
			awayBotData = null;
			homeTopData = null;
			homeBotData = null;
			onMatchStart = null;
		}
	}

	[SerializeField] UnitStringUI unit_Strings = null;

	[SerializeField] MatchStartTeamUI ui_AwayTeam = null;
	[SerializeField] MatchStartTeamUI ui_HomeTeam = null;

	[SerializeField] UILabel text_Stadium = null;
	[SerializeField] UILabel text_TopDataTitle = null;
	[SerializeField] UILabel text_BotDataTitle = null;

	[SerializeField] GameObject go_NormalMatchInfo = null;
	
	[SerializeField] GameObject go_PlacementMatchInfo = null;
	[SerializeField] UILabel text_PlacementRound = null;
	[SerializeField] UILabel text_PlacementRec = null;

	SetInfo setInfo;

	/// <summary>
	/// Returns null without a parent; otherwise MakeUI builds the screen from the
	/// Match/MatchStartUI resource under that parent.
	/// </summary>
	public static MatchStartUI Load(UnityEngine.GameObject parents)
	{
		if (null == parents)
		{
			return null;
		}

		return MakeUI<MatchStartUI>
		(
			parents
			, new UIResc("Match", "MatchStartUI")
			, _internal:	true
			, _norm:		false
		);
	}

	public override void Init()
	{
		base.Init();
		InitString();
		if (null != ui_AwayTeam)
		{
			ui_AwayTeam.Init();
		}
		if (null != ui_HomeTeam)
		{
			ui_HomeTeam.Init();
		}

		if (setInfo == null)
		{
			setInfo = new SetInfo();
		}

		if (null != setInfo)
		{
			setInfo.Reset();
		}
	}

	public void Apply(Match.DataManager dataMgr, SetInfo setInfo)
	{
		if (null == setInfo)
		{
			return;
		}

		if (null != text_Stadium)
		{
			// The stadium comes from the data manager's own setInfo, not from the argument, so
			// dataMgr must be non-null.
			UIUtil.SetText(text_Stadium, Manage.Utility.GetStadiumName(dataMgr.setInfo.stadiumTID));
		}
		
		if (null != text_TopDataTitle)
		{
			UIUtil.SetText(text_TopDataTitle, setInfo.topDataTitle);
		}

		if (null != text_BotDataTitle)
		{
			UIUtil.SetText(text_BotDataTitle, setInfo.botDataTitle);
		}

		if (null != ui_AwayTeam)
		{
			// Team emblems are shown only outside placement matches.
			ui_AwayTeam.Apply(dataMgr.teamMgr.awayTeam, setInfo.awayTopData, setInfo.awayBotData, setInfo.awayEmblem, !setInfo.isPlacement);
		}

		if (null != ui_HomeTeam)
		{
			ui_HomeTeam.Apply(dataMgr.teamMgr.homeTeam, setInfo.homeTopData, setInfo.homeBotData, setInfo.homeEmblem, !setInfo.isPlacement);
		}

		if (null != go_NormalMatchInfo)
		{
			UIUtil.SetActive(go_NormalMatchInfo, !setInfo.isPlacement);
		}

		if (null != go_PlacementMatchInfo)
		{
			UIUtil.SetActive(go_PlacementMatchInfo, setInfo.isPlacement);
		}

		if(setInfo.isPlacement)
		{
			int win, draw, lose;
			Singleton<MyClubManager>.Inst.placementMatchRec.GetResult(setInfo.versusType, out win, out draw, out lose);
			// The current round is shifted by one for display, so a returned 0 shows as round 1.
			int round = Singleton<MyClubManager>.Inst.placementMatchRec.GetCurrRound(setInfo.versusType) + 1;
			
			UIUtil.SetText(text_PlacementRound, string.Format(Manage.Utility.GetString(930325), round));
			// Arguments go in win, lose, draw order, and the format string's placeholders must
			// follow that order.
			UIUtil.SetText(text_PlacementRec, string.Format(Manage.Utility.GetString(932018), win, lose, draw));
		}
	}

	/// <summary>
	/// Clears the shared instance before returning it, so each caller starts from empty fields;
	/// returns null if Init has not run.
	/// </summary>
	public SetInfo GetSetInfo()
	{
		if (null != setInfo)
		{
			setInfo.Reset();
		}
		return setInfo;
	}

	void InitString()
	{
		UnitStringUI.Set(unit_Strings, 0, 991301);	//"주중에 대결한 클럽은 경기장이 랜덤으로 바뀝니다."
		UnitStringUI.Set(unit_Strings, 1, 991302);	//"대전 상황에 따라 경기장이 바뀝니다."
		UnitStringUI.Set(unit_Strings, 2, 991303);	//"모험 경기가 시작되었습니다."
	}

	/// <summary>
	/// Invokes the callback in the screen's own setInfo, which Apply never assigns, so onMatchStart
	/// must be set on the object GetSetInfo returned.
	/// </summary>
	public void OnMatchStart()
	{
		if (null != setInfo.onMatchStart)
		{
			setInfo.onMatchStart();
		}
	}
}
