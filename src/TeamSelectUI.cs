using TeamSelect;
using UnityEngine;

/// <summary>
/// A team picker: steps through its teams and shows the one in front; that team is the chosen
/// one.
/// </summary>
public class TeamSelectUI : UIBase
{
	[SerializeField] private TeamSelectInfoUI uiTeamInfo = null;

	public SetInfo setInfo { get; private set; }

	public int selectTeamTID { get { return (null != setInfo) ? setInfo.selectedTeam.teamTID : 0; } }

	int selectIndex;

	/// <summary>
	/// Starts on the start team, or the first team when it is not in the list.
	/// </summary>
	public void Apply(SetInfo info, bool changed)
	{
		setInfo = info;
		selectIndex = setInfo.lstTeams.FindIndex(team => team.teamTID == setInfo.startTeam.teamTID);
		Select(Mathf.Max(0, selectIndex));
	}

	void Select(int index)
	{
		if (null == setInfo || 0 == setInfo.lstTeams.Count)
			return;

		selectIndex = (index + setInfo.lstTeams.Count) % setInfo.lstTeams.Count;
		TeamBase team = setInfo.lstTeams[selectIndex];
		setInfo.selectedTeam.Set(team);
		if (null != uiTeamInfo)
			uiTeamInfo.Apply(team);
	}

	public void OnClickNext()
	{
		Select(selectIndex + 1);
	}

	public void OnClickPrev()
	{
		Select(selectIndex - 1);
	}
}
