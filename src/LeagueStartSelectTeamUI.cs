/*
 * Shows a team picker built on a TeamSelectUI child. Init creates the child at base index 0 and
 * takes over its SetInfo. Apply fills that info with a start team and every QuickMatchTeamTBL
 * entry and pushes it to the child. The select button reports the child's chosen team TID through
 * onSelectTeam.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeagueStartSelectTeamUI : UIManager
{
	[SerializeField] private Unit.UnitStringUI unit_string;

	#region property
	public TeamSelectUI	uiTeamSelect	{ get; private set; }
	public TeamSelect.SetInfo	selectInfo	{ get; private set; }
	public System.Action<int> onSelectTeam { get; set; }
	#endregion
	#region base function
	public override void Init()
	{
		// The base count is set before base.Init, and index 0 is the one Active fills below.
		NewBases (1);

		base.Init ();

		uiTeamSelect = Active<TeamSelectUI> (0, new UIResc("Common", "TeamSelect/TeamSelectUI"));
		if (null != uiTeamSelect)
		{
			selectInfo = uiTeamSelect.setInfo;
			// If the child exposes no SetInfo, a fresh one is kept here and only reaches the child
			// through Apply.
			if (null == selectInfo)
				selectInfo = new TeamSelect.SetInfo ();
		}


		InitString ();
	}
	#endregion

	#region Init Function
	private void InitString ()
	{
		Unit.UnitStringUI.Set (unit_string, 0, "구단 선택");
	}
	#endregion

	#region Apply Function
	public void Apply()
	{
		int teamTID = Manage.Utility.GetTeamTIDFromTeamGroupTID (0);
		ApplyTeam (teamTID);
	}

	private void	ApplyTeam(int startTeamTID)
	{
		if (null != selectInfo)
		{
			selectInfo.Reset ();
			selectInfo.startTeam.teamTID = startTeamTID;
			// A non-positive TID means no start team, so its group is forced to 0 instead of being
			// looked up.
			selectInfo.startTeam.teamGroupTID = 0 >= startTeamTID ? 0 : Manage.Utility.GetTeamGroupTIDFromTeamTID(startTeamTID);

			var lstTeam = QuickMatchTeamTBL.GetDataList ();
			foreach(var item in lstTeam)
			{
				var teamInfo = new TeamSelect.TeamBase ();

				teamInfo.teamTID = item.teamTID;
				teamInfo.teamGroupTID = item.teamGroupTID;
				selectInfo.lstTeams.Add (teamInfo);
			}
		}

		if (null != uiTeamSelect)
			uiTeamSelect.Apply ( selectInfo, true);
	}
	#endregion

	public void OnClickSelectTeam()
	{
		// Nothing is reported unless both the callback and the child exist.
		if (null != onSelectTeam && null != uiTeamSelect)
			onSelectTeam (uiTeamSelect.selectTeamTID);
	}

	public void OnOKSound ()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
	}
}
