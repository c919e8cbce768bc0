/*
 * Shows the user's own rank card with name, emblem, points, rank and the reward for that rank.
 * Apply fills it only when rankInfo.myRank exists, passing its point and rank to SetInfo and
 * SetRewardInfo.
 */
using UnityEngine;
using UnityEngine.UI;

using Unit;
using Manage;

public class Today1PickRankInfoUI : MonoBehaviour
{
	[SerializeField] UnitItemUI itemUI = null;
	[SerializeField] UnitStringUI stringUI = null;

	[SerializeField] Image	img_emblem = null;
	[SerializeField] Text	txt_name = null;
	[SerializeField] Text	txt_point = null;
	[SerializeField] Text	txt_rank = null;
	[SerializeField] Text	txt_itemName = null;

	public void Apply()
	{
		var data = DataCenter.Inst.todayMgr.pick.rankInfo.myRank;

		if(data != null)
		{
			itemUI.Init();
			SetString();
			SetInfo(data.userPoint, data.userRank);
			SetRewardInfo(data.userRank);
		}
	}

	private void SetString()
	{
		UnitStringUI.Set(stringUI, 0, 930309);
		UnitStringUI.Set(stringUI, 1, 971008);
		UnitStringUI.Set(stringUI, 2, 900161);
		UnitStringUI.Set(stringUI, 3, 930290);
	}

	private void SetInfo(int point, int rank)
	{
		UIUtil.SetText(txt_name, Singleton<UserInfo>.Inst.accountName);
        UIUtil.SetText(txt_point, Utility.GetStringFormat(971005, Utility.GetNumberString(point)));

		UIUtil.SetImage(img_emblem, Manage.Emblem.Utility.GetUserEmblem(Singleton<UserInfo>.Inst.emblemTID), false);
		
		// A rank of 0 shows "-". Otherwise the number is read from todayMgr.pickRank.myRank and
		// not from the rank argument.
		string str = rank != 0 ? Utility.GetNumberString(DataCenter.Inst.todayMgr.pickRank.myRank.userRank) : "-";
        UIUtil.SetText(txt_rank, Utility.GetStringFormat( 920075, str));
	}

	private void SetRewardInfo(int rank)
	{
		TodayModePickRewardData rewardData = TodayModePickRewardTBL.GetDataSection(rank);
		// With no matching reward section the item slot is applied with 0; when a section exists
		// but its item is missing from ItemTBL, the slot is not applied at all.
		if(rewardData != null)
		{
			ItemData itemData = ItemTBL.GetData(rewardData.rewardItemTID);
			if(itemData != null)
			{
				itemUI.Apply(itemData.TID, rewardData.rewardItemCount);
			}
		}
		else
		{
			itemUI.Apply(0);
		}
	}
}
