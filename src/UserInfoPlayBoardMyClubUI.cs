/*
 * Fills the club board's three texts from what Apply is given: the team's name looked up by its
 * TID, the owner's level and name, and the season's rank, wins, losses and draws.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The dashboard's club board: the club's team, the owner, and the season standing.
/// </summary>
public class UserInfoPlayBoardMyClubUI : UIBase
{
	[SerializeField] private Text txtTeamName = null;
	[SerializeField] private Text txtOwner = null;
	[SerializeField] private Text txtSeason = null;

	public void Apply(int teamTID, DashBoardManager.Account account, MyClub.Versus versus, DashBoardManager.Season season)
	{
		UIUtil.SetText(txtTeamName, Manage.Utility.GetTeamNameFromTeamTID(teamTID));
		// A null account or season sets an empty string, so the previous club's text never stays
		// on screen.
		UIUtil.SetText(txtOwner, (null != account) ? string.Format("Lv.{0} {1}", account.accountLevel, account.accountName) : string.Empty);
		UIUtil.SetText(txtSeason, (null != season) ? string.Format("{0}위 {1}승 {2}패 {3}무", season.rank, season.win, season.lose, season.draw) : string.Empty);
	}
}
