/*
 * Builds the versus-match reward screen on layer 950 and lets the caller fill it piece by piece.
 * The teams are set by TID, the score is written away first and then home, the result is shown by
 * its enum name, and rewards and grade points go through the versus reward panel. Closing destroys
 * the screen and then runs the callback given to Open, if there is one.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The rewards of a versus match in detail: the two teams, the score and outcome, and the
/// rewards and grade points it earned.
/// </summary>
public class MatchRewardUI : UIBase
{
	[SerializeField] private Unit.UnitTeamUI unit_AwayTeam;
	[SerializeField] private Unit.UnitTeamUI unit_HomeTeam;
	[SerializeField] private Text text_Score;
	[SerializeField] private Text text_Result;
	[SerializeField] private MatchRewardVersusActionUI uiVersusReward;

	System.Action onClose;

	public static MatchRewardUI Open(System.Action onClose)
	{
		MatchRewardUI ui = MakeUI<MatchRewardUI>(MainUI.Layer(950), new UIResc("Match", "MatchRewardUI"), true, false);
		if (null != ui)
			ui.onClose = onClose;
		return ui;
	}

	public void SetTeam(int awayTeamTID, int homeTeamTID)
	{
		if (null != unit_AwayTeam)
			unit_AwayTeam.Apply(awayTeamTID);
		if (null != unit_HomeTeam)
			unit_HomeTeam.Apply(homeTeamTID);
	}

	public void SetScore(Match.MatchResult result, int awayScore, int homeScore)
	{
		UIUtil.SetText(text_Score, string.Format("{0} : {1}", awayScore, homeScore));
		UIUtil.SetText(text_Result, result.ToString());
	}

	public void SetMatchReward(Match.GameReward gameReward, byte versusType, int winPoint)
	{
		if (null == uiVersusReward)
			return;

		uiVersusReward.SetReward(gameReward);
		uiVersusReward.SetGrade(versusType, winPoint);
	}

	public void OnClickClose()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		// onClose runs after Destroy is called on this screen's object.
		Destroy(gameObject);
		if (null != onClose)
			onClose();
	}
}
