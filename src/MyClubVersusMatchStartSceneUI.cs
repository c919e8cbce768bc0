using UnityEngine;
using UnityEngine.UI;
using MyClub;

/// <summary>
/// The start of a versus game: both clubs' names and ranks.
/// </summary>
public class MyClubVersusMatchStartSceneUI : UIBase
{
	[SerializeField] private Text text_AwayName;
	[SerializeField] private Text text_AwayRank;
	[SerializeField] private Text text_HomeName;
	[SerializeField] private Text text_HomeRank;

	public void Apply(VersusMatchInfo matchInfo)
	{
		UIUtil.SetText(text_AwayName, matchInfo.awayTeam.name);
		UIUtil.SetText(text_AwayRank, matchInfo.awayTeam.rank.name);
		UIUtil.SetText(text_HomeName, matchInfo.homeTeam.name);
		UIUtil.SetText(text_HomeRank, matchInfo.homeTeam.rank.name);
	}
}
