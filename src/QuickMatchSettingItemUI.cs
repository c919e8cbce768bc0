/*
 * One team entry in a quick-match setting list, recolored by its toggle state.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuickMatchSettingItemUI : UIBase
{
	[SerializeField]
	private Unit.UnitTeamUI unit_Team;

	[SerializeField]
	private ColorSetter colorSetter;

	public int StadiumTID
	{
		get;
		private set;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Builds the display from the group's team ID and stores its home ground as StadiumTID for
	/// callers to read.
	/// </summary>
	public void SetItem(int teamGroupTID)
	{
		TeamListData dataByTeamGroupTID = TeamListTBL.GetDataByTeamGroupTID(teamGroupTID);
		unit_Team.Apply(Unit.TeamUnit.Build(dataByTeamGroupTID.teamTID));
		StadiumTID = dataByTeamGroupTID.teamGround;
	}

	public void OnToggle(bool isOn)
	{
		if (!isOn)
		{
			colorSetter.SetColor(ColorSetter.State.Custom0);
		}
		else
		{
			colorSetter.SetColor(ColorSetter.State.Custom1);
		}
	}
}
