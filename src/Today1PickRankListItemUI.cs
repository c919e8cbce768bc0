/*
 * Fills one rank-list row with rank, user name, points, emblem and the reward for that rank, and
 * stripes its background by row index.
 */
using UnityEngine;
using UnityEngine.UI;

using Unit;
using Manage;
using Lorrotix.UI;

public class Today1PickRankListItemUI : UIBase
{
	[SerializeField] UnitItemUI	itemUI = null;

	[SerializeField] Image img_rank = null;
	[SerializeField] Image img_emblem = null;
	[SerializeField] UISprite	img_bg = null;

	[SerializeField] Text	txt_rank = null;
	[SerializeField] Text	txt_name = null;
	[SerializeField] Text	txt_point = null;

	public void Apply(int index, Today.PickRankData data)
	{
		itemUI.Init();

		SetRank(data.userRank);
		SetUser(data.userName, data.userPoint, data.userEmblem );
		SetReward(data.userRank);

		// An even index gives Normal and an odd index gives Disabled; the list passes 1-based
		// indices, so the first row is Disabled.
		img_bg.SetColorOption( index % 2 == 0 ? ColorUnit.State.Normal : ColorUnit.State.Disabled );
	}

	private void SetRank(int rank)
	{
		UIUtil.SetText(txt_rank, Utility.GetStringFormat(930298, rank));

		// Both views are hidden first so that only the one chosen below is shown.
		UIUtil.SetActive(img_rank, false);
		UIUtil.SetActive(txt_rank, false);

		switch(rank)
		{
			// Ranks 1 to 3 show a badge image from the club atlas instead of text.
			case 1:
				UIUtil.SetImage(img_rank, MyClub.Utility.GetMyClubAtlas(), "MC_BADGE_001");
				UIUtil.SetActive(img_rank, true);
				break;
			case 2:
				UIUtil.SetImage(img_rank, MyClub.Utility.GetMyClubAtlas(), "MC_BADGE_002");
				UIUtil.SetActive(img_rank, true);
				break;
			case 3:
				UIUtil.SetImage(img_rank, MyClub.Utility.GetMyClubAtlas(), "MC_BADGE_003");
				UIUtil.SetActive(img_rank, true);
				break;
			default:
				UIUtil.SetActive(txt_rank, true);
				// Replaces the formatted text set above with the plain rank number.
				UIUtil.SetText(txt_rank, rank);
				break;
		}
	}

	private void SetUser(string userName, int userPoint, int userEmblemTID)
	{
		UIUtil.SetText(txt_name, userName);
		UIUtil.SetText(txt_point, Utility.GetNumberString(userPoint));
		
		UIUtil.SetImage(img_emblem, Manage.Emblem.Utility.GetUserEmblem(userEmblemTID), false);
	}

	private void SetReward(int rank)
	{
		TodayModePickRewardData data = TodayModePickRewardTBL.GetDataSection(rank);
		// Without a matching section, or without the section's item in ItemTBL, the reward slot is
		// not applied.
		if(data != null)
		{
			ItemData itemData = ItemTBL.GetData(data.rewardItemTID);
			if(itemData != null)
			{
				itemUI.Apply(data.rewardItemTID, data.rewardItemCount, UnitItemUI.NameType.NAMELINEXCOUNT);
			}
		}
	}
}
