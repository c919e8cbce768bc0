using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One stadium of the main menu's live slot: its stadium, and the team picked for its match with
/// whether the pick came true.
/// </summary>
public class MainMenuStadiumSlotUI : UIBase
{
	[SerializeField] private Text txtStadium = null;
	[SerializeField] private GameObject goPredict = null;
	[SerializeField] private Text txtPredictTeam = null;
	[SerializeField] private GameObject goHit = null;

	public void Apply(Today.LiveMatchStatus status, Today.TodayBriefInfo.Stadium stadium, Today.TodayBriefInfo.PredictTeam predict)
	{
		UIUtil.SetText(txtStadium, (null != stadium && 0 < stadium.stadium) ? Manage.Utility.GetStadiumName(stadium.stadium) : string.Empty);

		bool isPredict = null != predict && 0 <= predict.matchNo && 0 < predict.predictTeamID;
		UIUtil.SetActive(goPredict, isPredict);
		UIUtil.SetText(txtPredictTeam, isPredict ? Manage.Utility.GetTeamNameFromTeamTID(predict.predictTeamID) : string.Empty);
		UIUtil.SetActive(goHit, isPredict && predict.isHitSuccessed);
	}
}
