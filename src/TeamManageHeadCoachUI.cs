using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The team's head coach: name, year and grade, or an empty slot when the team has none.
/// </summary>
public class TeamManageHeadCoachUI : UIBase
{
	[SerializeField] private GameObject goCoach = null;
	[SerializeField] private GameObject goEmpty = null;
	[SerializeField] private Text txtName = null;
	[SerializeField] private Text txtGrade = null;

	public bool isMyTeam { get; private set; }

	public void Apply(MyClub.TeamHeadCoach teamHeadCoach, bool isMyTeam)
	{
		this.isMyTeam = isMyTeam;

		bool isCoach = null != teamHeadCoach && teamHeadCoach.isVaild;
		UIUtil.SetActive(goCoach, isCoach);
		UIUtil.SetActive(goEmpty, !isCoach);
		if (false == isCoach)
			return;

		UIUtil.SetText(txtName, "'{0:00} {1}", teamHeadCoach.data.year % 100, teamHeadCoach.data.name);
		UIUtil.SetText(txtGrade, teamHeadCoach.data.grade.ToString());
	}
}
