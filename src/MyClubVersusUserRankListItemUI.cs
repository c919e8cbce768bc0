/*
 * Fills one row of a versus ranking list, either from a ranked team (first Apply) or from a recent
 * match record (second Apply). Both paths store the team and show its name, point text and rank.
 * The ranking path also sets the emblem, the rank reward and an alternating background colour. The
 * record path instead sets the team logo, the points gained or lost and a result icon. The lineup
 * button passes the stored team to onClickLineup.
 */
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;
using Manage;
using MyClub;
using Utility = Manage.Utility;

public class MyClubVersusUserRankListItemUI : UIBase
{
	[SerializeField] ColorSetter colorSetter_Bg;
	[SerializeField] ColorSetter[] colorSetter_Lines;
	[SerializeField] Text text_Rank;
	[SerializeField] Text text_Name;
	[SerializeField] Text text_Point;
	[SerializeField] Text text_GetPoint;
	[SerializeField] Image image_Rank;
	[SerializeField] Image image_TeamLogo;
	[SerializeField] Image image_Emblem;
	[SerializeField] Image image_Result;
	[SerializeField] Unit.UnitItemUI uiReward;

	/// <summary>
	/// Kept so the lineup callback can hand this row's team back to the list.
	/// </summary>
	MyClub.VersusMatchTeam teamInfo;

	public System.Action<MyClub.VersusMatchTeam> onClickLineup;

	public void Apply(int idx, int versusType, int rankType, MyClub.VersusMatchTeam teamInfo)
	{
		this.teamInfo = teamInfo;

		SetTeamInfo(rankType);
		SetRank();
		SetEmblem();
		// The reward is looked up by the team's rank, not by its points.
		SetReward(versusType, rankType, teamInfo.rank.rank);
		SetColorBg(idx);
	}

	public void Apply(VersusRecentRecord recentTeamInfo)
	{
		this.teamInfo = recentTeamInfo.teamInfo.team;

		// Recent records always use the individual rank type, so the point text uses the win-point
		// format.
		SetTeamInfo((int)MyClub.Versus.RankType.Individual);
		SetTeamLogo();
		SetRank();
		SetGetPoint(recentTeamInfo);		
		SetResult(recentTeamInfo.teamInfo.result);
	}

	private void SetTeamInfo(int rankType)
	{
		UIUtil.SetText(text_Name, teamInfo.name);
		UIUtil.SetText(text_Point, GetPointDesc(rankType, teamInfo.rank.winPoint));
	}

	private void SetRank()
	{
		UIUtil.SetActive(image_Rank, true);
		UIUtil.SetActive(text_Rank, false);

		// Ranks 1 to 3 get a badge sprite; any other rank, including 0, hides the badge and shows
		// the rank as formatted text.
		switch(teamInfo.rank.rank)
		{
			case 1:
				UIUtil.SetImage(image_Rank, MyClub.Utility.GetMyClubAtlas(), "MC_BADGE_001");
				break;
			case 2:
				UIUtil.SetImage(image_Rank, MyClub.Utility.GetMyClubAtlas(), "MC_BADGE_002");
				break;
			case 3:
				UIUtil.SetImage(image_Rank, MyClub.Utility.GetMyClubAtlas(), "MC_BADGE_003");
				break;
			default:
				UIUtil.SetActive(image_Rank, false);
				UIUtil.SetActive(text_Rank, true);
				UIUtil.SetText(text_Rank, Utility.GetStringFormat(930295, teamInfo.rank.rank));
				break;
		}
	}

	private void SetEmblem()
	{
		UIUtil.SetImage(image_Emblem, Manage.Emblem.Utility.GetUserEmblem(teamInfo.emblem), false);
	}

	private void SetTeamLogo()
	{
		var teamResourceData = TeamResourceTBL.GetData(teamInfo.teamTID);
		if (teamResourceData == null)
		{
			UIUtil.SetActive(image_TeamLogo, false);
			return;
		}

		UIUtil.SetActive(image_TeamLogo, true);
		UIUtil.SetImage(image_TeamLogo, Utility.GetAtlasTeamMark64(), teamResourceData.emblem_64);
	}

	private void SetReward(int versusType, int rankType, int point)
	{
		// The last argument is the team's rank as passed by Apply, whatever the parameter is
		// called.
		MyClubVersusWeeklyResultRankData data = MyClubVersusWeeklyResultRankTBL.GetData(versusType, rankType, point);

		if (null != data)
		{
			UIUtil.SetActive(uiReward, true);

			// The reward stays visible only when a table row exists, uiReward is assigned, the row
			// has an item and its item TID is non-zero.
			if (null == uiReward || data.item == null || data.item.itemTID == 0)
				UIUtil.SetActive(uiReward, false);
			else
				uiReward.Apply(data.item.itemTID, data.item.itemCount, Unit.UnitItemUI.NameType.NAMELINEXCOUNT);
		}
		else
		{
			UIUtil.SetActive(uiReward, false);
		}
	}

	private void SetResult(int result)
	{
		string spriteName = string.Empty;
		// Results 0, 1 and 2 each map to a sprite; the image is shown whenever the atlas loads.
		switch (result)
		{
			case 0: spriteName = "S_IMG_010"; break;
			case 1: spriteName = "S_IMG_011"; break;
			case 2: spriteName = "S_IMG_025"; break;
		}

		var atlasImage = Singleton<AssetManager>.Inst.LoadAssetRes<UnityEngine.U2D.SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", "", "QuickMatch");
		if (null != atlasImage)
		{
			UIUtil.SetActive(image_Result, true);
			UIUtil.SetImage(image_Result, atlasImage, spriteName);
		}
		else
		{
			UIUtil.SetActive(image_Result, false);
		}
		
	}

	private void SetGetPoint(VersusRecentRecord recentTeamInfo)
	{
		// Mathf.Abs drops the sign of getPoint, and the choice of format shows the direction
		// instead. Result 1 uses one format and any other result the other; for example, a
		// getPoint of -12 displays as 12.
		if (recentTeamInfo.teamInfo.result == 1)
			UIUtil.SetText(text_GetPoint, Utility.GetStringFormat(930315, Mathf.Abs(recentTeamInfo.teamInfo.team.getPoint)));
		else
			UIUtil.SetText(text_GetPoint, Utility.GetStringFormat(930314, Mathf.Abs(recentTeamInfo.teamInfo.team.getPoint)));
	}

	//==============================================
	// 배경 및 라인
	//----------------------------------------------
	private void SetColorBg(int idx)
	{
		if (null != colorSetter_Bg)
		{
			// Even indices use Custom0 and odd indices Custom1, on the background and every line,
			// giving alternating row colours. Without a background setter the lines are left
			// unchanged too.
			if (idx % 2 == 0)
			{
				colorSetter_Bg.SetColor(ColorSetter.State.Custom0);
				foreach(var iter in colorSetter_Lines)
					iter.SetColor(ColorSetter.State.Custom0);
			}
			else
			{
				colorSetter_Bg.SetColor(ColorSetter.State.Custom1);
				foreach (var iter in colorSetter_Lines)
					iter.SetColor(ColorSetter.State.Custom1);
			}
		}
	}

	/// ========================================================================================
	/// 
	///		콜백 
	/// 
	/// ========================================================================================
	public void OnClickLineup()
	{
		if (null != onClickLineup)
			onClickLineup(teamInfo);
	}

	string GetPointDesc(int rankType, int point)
	{
		// Highlight and Play share one point format; an unknown rank type gives an empty string.
		switch((Versus.RankType)rankType)
		{
			case Versus.RankType.Individual     :       return Utility.GetStringFormat(930298, Utility.GetMoneyText(point));        // @ 승수
			case Versus.RankType.Grade          :       return Utility.GetStringFormat(930623, Utility.GetMoneyText(point));        // @ 등급점수
			case Versus.RankType.Highlight      :       return Utility.GetStringFormat(930624, Utility.GetMoneyText(point));        // @ 점수
			case Versus.RankType.Play           :       return Utility.GetStringFormat(930624, Utility.GetMoneyText(point));        // @ 점수
		}

		return string.Empty;
	}
}
