using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A head coach's card: the coach's stat lines (name and value) from the head coach UI table.
/// </summary>
public class CoachCard : UIBase
{
	[SerializeField] private Text[] txtStats = null;

	public int coachTID { get; private set; }

	public void SetCoach(int coachTID)
	{
		this.coachTID = coachTID;

		MyClubHeadCoachUIData data = MyClubHeadCoachUITBL.GetData(coachTID);
		if (null == data || null == data.stats || null == txtStats)
			return;

		for (int i = 0; i < txtStats.Length; ++i)
		{
			if (i < data.stats.Length)
				UIUtil.SetText(txtStats[i], "{0} {1}", Manage.Utility.GetString(data.stats[i].name), data.stats[i].value);
			else
				UIUtil.SetText(txtStats[i], string.Empty);
		}
	}
}
