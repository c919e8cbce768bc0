using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The end of a season game: the final score before the result screen.
/// </summary>
public class MyClubSeasonMatchFinishSceneUI : UIBase
{
	[SerializeField] private Text text_AwayScore;
	[SerializeField] private Text text_HomeScore;

	public Action onNext;

	public void Apply(Match.DataManager matchDataMgr)
	{
		Match.GameResult gameResult = matchDataMgr.gameResult;
		bool isValid = null != gameResult && gameResult.isValid;
		UIUtil.SetText(text_AwayScore, isValid ? gameResult.awayScore.ToString() : "-");
		UIUtil.SetText(text_HomeScore, isValid ? gameResult.homeScore.ToString() : "-");
	}

	public void OnClickNext()
	{
		if (null != onNext) onNext();
	}
}
