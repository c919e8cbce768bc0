/*
 * Shows the teams offered for a new club, lets the player pick one and hands the pick to onCreate.
 * Apply resets the selection and shows one slot per team, and Refresh syncs the selection markers
 * and the create button. The click handlers change or send the selection.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The club creation screen: the offered teams, one picked, and the create button.
/// </summary>
public class MyClubCreateSceneUI : UIBase
{
	[SerializeField] private Unit.UnitTeamUI[]	uiTeams;
	[SerializeField] private GameObject[]		go_Selects;
	[SerializeField] private Button				button_Create;

	public Action<MyClubCreateTeamData> onCreate;

	private List<MyClubCreateTeamData> teams = new List<MyClubCreateTeamData>();
	private int selIndex = -1;

	public void Apply(List<MyClubCreateTeamData> teams)
	{
		this.teams = teams;
		// A new list always clears the selection, so the create button starts disabled.
		selIndex = -1;

		for (int i = 0; i < uiTeams.Length; ++i)
		{
			// Slots past the team count are hidden; with two teams and three slots, the third slot
			// is off.
			bool isUse = i < teams.Count;
			UIUtil.SetActive(uiTeams[i], isUse);
			if (isUse)
				uiTeams[i].SetTeamInformationByTeamTID(Manage.Utility.GetTeamTIDFromTeamGroupTID(teams[i].teamGroupTID));
		}
		Refresh();
	}

	private void Refresh()
	{
		for (int i = 0; i < go_Selects.Length; ++i)
			UIUtil.SetActive(go_Selects[i], i == selIndex);
		// The create button is enabled only while a team is picked.
		UIUtil.SetButtonEnabled(button_Create, 0 <= selIndex);
	}

	/// <summary>
	/// Wired to each team with its index.
	/// </summary>
	public void OnClickTeam(int index)
	{
		// Out-of-range indexes are ignored and keep the current pick.
		if (index < 0 || teams.Count <= index)
			return;

		selIndex = index;
		Refresh();
	}

	public void OnClickCreate()
	{
		if (0 <= selIndex && null != onCreate)
			onCreate(teams[selIndex]);
	}
}
