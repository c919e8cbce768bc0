using UnityEngine;
using UnityEngine.UI;
using MyClub;

/// <summary>
/// One recent versus match of the lobby: the other club, the score and the result.
/// </summary>
public class MyClubVersusRecentMatchSlotUI : UIBase
{
	[SerializeField] private GameObject go_MainGroup;
	[SerializeField] private GameObject go_EmptyGroup;
	[SerializeField] private Text text_Name;
	[SerializeField] private Text text_Score;
	[SerializeField] private Text text_Result;

	/// <summary>
	/// A null record or one without a match shows the empty slot.
	/// </summary>
	public void Apply(VersusRecentRecord record)
	{
		bool isEmpty = null == record || null == record.teamInfo;
		UIUtil.SetActive(go_MainGroup, false == isEmpty);
		UIUtil.SetActive(go_EmptyGroup, isEmpty);
		if (isEmpty)
			return;

		VersusRecentTeam teamInfo = record.teamInfo;
		UIUtil.SetText(text_Name, teamInfo.team.name);
		UIUtil.SetText(text_Score, string.Format("{0} : {1}", teamInfo.score, teamInfo.opScore));
		// 0 win, 1 loss, 2 draw.
		switch (teamInfo.result)
		{
			case 0: UIUtil.SetText(text_Result, "W"); break;
			case 1: UIUtil.SetText(text_Result, "L"); break;
			default: UIUtil.SetText(text_Result, "D"); break;
		}
	}
}
