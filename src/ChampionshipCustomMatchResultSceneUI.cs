/*
 * Result view that hosts a MatchResultUI built under go_RootResult and fills it from
 * GameData.matchDataMgr. It then opens the championship result popup for a draw, or shows a
 * message about the next round otherwise. It reads the current match and room info from the
 * championship manager to name the rounds, and reports the OK button through onClickOk. Clear
 * releases the hosted UI, so the next Init builds a new one.
 */
using System;
using UnityEngine;

public class ChampionshipCustomMatchResultSceneUI : UIBase
{
	#region UI Variables
	[SerializeField]
	GameObject go_RootResult;
	[SerializeField]
	MatchResultUI go_Prefab;

	MatchResultUI uiMatchResult;
	#endregion

	public Action onClickOk;

	bool isVaild
	{
		get { return null != uiMatchResult ? true : false; }
	}

	private ChampionshipManager champMgr
	{
		get { return Singleton<ChampionshipManager>.Inst; }
	}

	public override void Init()
	{
		base.Init();

		// The isVaild guard stops repeated Init calls from building a second MatchResultUI; with
		// no root object, nothing is built.
		if (null != go_RootResult && !isVaild)
			uiMatchResult = UIBase.MakeUI<MatchResultUI>(go_RootResult, new UIResc("Match", "MatchResultUI", go_Prefab));

		if (null != uiMatchResult)
			uiMatchResult.Init();
	}

	public override void Clear()
	{
		if (null != uiMatchResult)
		{
			uiMatchResult.Clear();
			uiMatchResult = null;
		}

		base.Clear();
	}

	/// <summary>
	/// Without a hosted result UI this reports false.
	/// </summary>
	public override bool Shuts()
	{
		return null != uiMatchResult ? uiMatchResult.Shuts() : false;
	}

	/// <summary>
	/// Reads GameData.matchDataMgr rather than the championship manager's match data. The draw
	/// check runs even when no hosted UI exists.
	/// </summary>
	public void Apply()
	{
		if (null != uiMatchResult)
			uiMatchResult.SetResultChamp(GameData.matchDataMgr);

		if (0 == GameData.matchDataMgr.gameResult.awayDeltaScore)
			MatchResultChampUI.Open(GameData.matchDataMgr);
		else
			ApplyResultMessage(GameData.matchDataMgr.gameResult);
	}

	private void ApplyResultMessage(Match.GameResult gameResult)
	{
		var currMatch = champMgr.currMatch;
		if (null == currMatch)
			return;

		var roundNo = currMatch.roundNo;
		var myRoundof = Championship.Utility.GetRoundof(roundNo, champMgr.roomInfo.totalRoundNo);
		var nextRoundof = Championship.Utility.GetRoundof(roundNo + 1, champMgr.roomInfo.totalRoundNo);

		var matchResult = Match.MatchResult.Win;

		// A zero awayDeltaScore is a draw. Otherwise the match is a loss only when the losing user
		// ID matches this account, and a win in every other case.
		if (0 == gameResult.awayDeltaScore)
			matchResult = Match.MatchResult.Draw;
		else if (gameResult.loseUserID == Singleton<UserInfo>.Inst.accountID)
			matchResult = Match.MatchResult.Lose;

		if (Match.MatchResult.Win == matchResult)
		{
			// On the final round, the fixed final-result message is shown.
			if (currMatch.roundNo == champMgr.roomInfo.totalRoundNo)
			{
				// 최종결과가 나왔습니다. 대기방으로 돌아갑니다.
				MessageBoxUI.Open(MsgType.Ok, 950108);
			}
			else
			{
				bool IsFastMode = false;
				if (champMgr.isCustomJoin)
				{
					// Fast mode is on only when the define value for the join type is 0 or less.
					// It chooses between two message IDs that take the same format arguments.
					IsFastMode = (0 < ChampionshipDefineTBL.GetData(ChampionshipDefineData.ChampionshipIntervalTimeSkip)) ? false : true;
				}
				else if (champMgr.isOfficialJoin)
				{
					IsFastMode = (0 < ChampionshipDefineTBL.GetData(ChampionshipDefineData.IntervalTimeSkipOfficial)) ? false : true;
				}

				int messageTid = IsFastMode ? 950104 : 950614;

				// "{0} 라운드 경기가 종료되었습니다.{1} 라운드가 예정되어 있으므로 대기해 주세요. 매치 시간은 {2}시 {3}분 입니다."

				var timer = champMgr.roomInfo.remainTimer;
				MessageBoxUI.Open(MsgType.Ok,
					Manage.Utility.GetStringFormat(messageTid,
					Championship.Utility.GetChampionshipRoundOfName(myRoundof),
					Championship.Utility.GetChampionshipRoundOfName(nextRoundof),
					timer.expireTime.Hour,
					timer.expireTime.Minute));
			}
		}
		else if (Match.MatchResult.Lose == matchResult)
		{
			// A loss before the final round names only the next round, with no match time.
			if (currMatch.roundNo == champMgr.roomInfo.totalRoundNo)
			{
				// 최종 결과가 나왔습니다. 대기방으로 돌아갑니다.
				MessageBoxUI.Open(MsgType.Ok, 950109);
			}
			else
			{
				// 경기에서 패배하였습니다.\n{0} 라운드 경기가 예정되어 있으므로 대기해 주세요.
				MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetStringFormat(950103, Championship.Utility.GetChampionshipRoundOfName(nextRoundof)));
			}
		}
	}

	#region Button Events
	/// <summary>
	/// The OK sound plays before the callback runs.
	/// </summary>
	public void OnClickOk()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);

		if (null != onClickOk)
			onClickOk();
	}
	#endregion
}
