/*
 * Fills a versus match reward panel. SetReward maps each club rank point type and each club reward
 * type of a Match.GameReward to its own MatchRewardItemUI slot. A slot is shown only when its
 * reward is non-zero and hidden otherwise, and the item icon is then set to gold. SetGrade
 * separately picks the grade icon from the grade point table for a type and point value.
 */
using UnityEngine;
using UnityEngine.UI;

using Unit;

public class MatchRewardVersusActionUI : UIBase
{
	[SerializeField] MatchRewardItemUI point1UI = null;
	[SerializeField] MatchRewardItemUI point2UI = null;
	[SerializeField] MatchRewardItemUI point3UI = null;
	[SerializeField] MatchRewardItemUI point4UI = null;
	[SerializeField] MatchRewardItemUI pointTotalUI = null;

	[SerializeField] MatchRewardItemUI gold1UI = null;
	[SerializeField] MatchRewardItemUI gold2UI = null;
	[SerializeField] MatchRewardItemUI gold3UI = null;
	[SerializeField] MatchRewardItemUI goldTotalUI = null;

	[SerializeField] Image image_Grade = null;
	[SerializeField] UnitItemUI unit_Item = null;
	
	/*
	//클럽 등급 포인트 (이전)
	//클럽 등급 포인트 (연승)
	//클럽 등급 포인트 (보상)
	//클럽 등급 포인트 (현재)

	//경기 보상 (승/무/패 보상)
	//경기 보상 (기록 보상)
	//경기 보상 (숙련도 보상)
	*/
	
	public void SetReward(Match.GameReward gameReward)
	{
		//여러개 나오면 배치하기 귀찮으니 일단 하나씩만 출력한다.
		SetReward(gameReward, Match.GameReward.Type.MyClubRankPoint_Result, ref point1UI);
		SetReward(gameReward, Match.GameReward.Type.MyClubRankPoint_WinStreak, ref point2UI);
		SetReward(gameReward, Match.GameReward.Type.MyClubRankPoint_Add, ref point3UI);
		SetReward(gameReward, Match.GameReward.Type.MyClubRankPoint_Pre, ref point4UI);	//왠만하면 나오지 말아야할듯
		SetReward(gameReward, Match.GameReward.Type.MyClubRankPoint_Remain, ref pointTotalUI);
		
		SetReward(gameReward, Match.GameReward.Type.MyClubReward_Result, ref gold1UI);
		SetReward(gameReward, Match.GameReward.Type.MyClubReward_Record, ref gold2UI);
		SetReward(gameReward, Match.GameReward.Type.MyClubReward_Mastery, ref gold3UI);
		SetReward(gameReward, Match.GameReward.Type.MyClubReward_Add, ref goldTotalUI);
		
		if (null != unit_Item)
		{
			// The item icon is set to gold whatever the slots show.
			unit_Item.Apply(ItemTBL.goldTID);
		}
	}

	public void SetGrade(byte type, int exp)
	{
		// When no table row matches, the grade image is left unchanged.
		MyClubVersusGradePointData gradePointData = MyClubVersusGradePointTBL.GetDataByPoint(type, exp);
		if(gradePointData != null )
		{
			UIUtil.SetImage(image_Grade, MyClub.Utility.GetMyClubAtlas(), gradePointData.icon);
		}
	}
	
	/// <summary>
	/// itemUI is passed by ref but only read; a slot not wired in the inspector is skipped.
	/// </summary>
	void SetReward(Match.GameReward reward, Match.GameReward.Type rewardType, ref MatchRewardItemUI itemUI)
	{
		if(null == itemUI)
		{
			return;
		}
		
		int finalVal = 0;
		// Only the returned long decides visibility and the shown value; finalVal is not used.
		// Hiding zero rewards keeps a reused panel from showing stale rows.
		long rewardVal = reward.GetReward(rewardType, out finalVal);
		if(rewardVal != 0)
		{
			itemUI.SetActive(true);
			itemUI.SetRewardItem(rewardType, rewardVal);
		}
		else
		{
			itemUI.SetActive(false);
		}
	}
}
