/*
 * Shows the season reward summary for a versus mode and runs the caller's onClose exactly once
 * when the box closes. Open refuses a null reward, activates the box, stores the callback, fills
 * it in and shows it. The static Close finds the open instance and closes it through the same
 * Closed path used by the close button and Shuts. The grade comes from a per-mode lookup of the
 * grade point, ranks show a dash when unranked, and only valid reward items get a slot shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Net;

/// <summary>
/// The end-of-season versus reward box: final grade and rank, the record rankings (strike outs,
/// home runs, winning streak) and the reward items. Closing it runs onClose (the caller opens the
/// next season's start box there).
/// </summary>
public class MyClubVersusSeasonRewardBoxUI : UIBase
{
	[SerializeField] private PopupFrameUI		uiFrame;
	[SerializeField] private Image				image_Grade;
	[SerializeField] private Text				text_Grade;
	[SerializeField] private Text				text_Season;
	[SerializeField] private Text				text_Rank;
	[SerializeField] private Text				text_GradePoint;
	[SerializeField] private Text				text_StrikeOut;
	[SerializeField] private Text				text_Homerun;
	[SerializeField] private Text				text_Successive;
	[SerializeField] private Unit.UnitItemUI[]	uiRewards;

	/// <summary>
	/// Cleared on the first close, so a later close or a second Close call runs nothing.
	/// </summary>
	private Action onClose;

	public static MyClubVersusSeasonRewardBoxUI Open(MyClubVersusSeasonReward seasonReward, Action onClose)
	{
		// With no reward nothing is activated and onClose is never stored, so it won't run.
		if (null == seasonReward)
			return null;

		MyClubVersusSeasonRewardBoxUI ui = MainUI.ActiveUI<MyClubVersusSeasonRewardBoxUI>(UI.MyClubVersusSeasonRewardBoxUI,
			new UIResc("MyClub", "Contents/MyClubVersus", "MyClubVersusSeasonRewardBoxUI"), 920, true);
		if (null != ui)
		{
			// Stored before Apply and SetActive, so any close after Open can reach it.
			ui.onClose = onClose;
			ui.Apply(seasonReward);
			ui.SetActive(true);
		}
		return ui;
	}

	public static void Close()
	{
		MyClubVersusSeasonRewardBoxUI ui = MainUI.GetUI<MyClubVersusSeasonRewardBoxUI>(UI.MyClubVersusSeasonRewardBoxUI);
		if (null != ui)
			ui.Closed();
	}

	public override bool Shuts()
	{
		Closed();
		return true;
	}

	public void Apply(MyClubVersusSeasonReward seasonReward)
	{
		// The mode enum is turned into its number, which both the grade lookup and SetVersusGrade
		// take.
		int type = (int)seasonReward.type;

		// If no grade row fits the point, the grade image is hidden and its text blanked instead.
		MyClubVersusGradePointData gradeData = MyClubVersusGradePointTBL.GetDataByPoint(type, seasonReward.gradePoint);
		if (null != gradeData)
		{
			MyClub.Utility.SetVersusGrade(type, gradeData.grade, image_Grade, text_Grade);
		}
		else
		{
			UIUtil.SetActive(image_Grade, false);
			UIUtil.SetText(text_Grade, string.Empty);
		}

		UIUtil.SetText(text_Season, seasonReward.seasonIdx.ToString());
		UIUtil.SetText(text_Rank, GetRankText(seasonReward.rank));
		UIUtil.SetText(text_GradePoint, seasonReward.gradePoint.ToString());
		UIUtil.SetText(text_StrikeOut, GetRecordText(seasonReward.strikeOutCount, seasonReward.strikeOutRank));
		UIUtil.SetText(text_Homerun, GetRecordText(seasonReward.homerunCount, seasonReward.homerunRank));
		UIUtil.SetText(text_Successive, GetRecordText(seasonReward.succesiveCount, seasonReward.succesiveRank));

		SetRewards(seasonReward.lstReward);
	}

	/// <summary>
	/// Example: rank 3 goes into the string format with 3, while rank 0 shows a dash.
	/// </summary>
	private static string GetRankText(int rank)
	{
		// 0 or less: unranked.
		return (0 < rank) ? Manage.Utility.GetStringFormat(930295, rank) : "-";
	}

	private static string GetRecordText(int count, int rank)
	{
		// Example: 12 home runs at rank 4 show as 12 followed by the rank text in brackets; an
		// unranked count shows only 12.
		return (0 < rank) ? string.Format("{0} ({1})", count, GetRankText(rank)) : count.ToString();
	}

	private void SetRewards(List<ItemUnit> lstReward)
	{
		// Slots are hidden one by one, so a box without slots simply shows no rewards.
		if (null == uiRewards)
			return;

		for (int i = 0; i < uiRewards.Length; i++)
		{
			// Slots beyond the list, a null list, null items and invalid items are all hidden.
			ItemUnit item = (null != lstReward && i < lstReward.Count) ? lstReward[i] : null;
			if (null == item || !item.isValid)
			{
				UIUtil.SetActive(uiRewards[i], false);
				continue;
			}

			UIUtil.SetActive(uiRewards[i], true);
			uiRewards[i].Apply(item);
		}
	}

	/// <summary>
	/// Every way of closing runs onClose once.
	/// </summary>
	public void Closed()
	{
		// The box is hidden before the callback runs, so a box the callback opens isn't hidden
		// right after.
		SetActive(false);

		// The callback is taken and cleared before it runs. If it closes this box again, nothing
		// runs twice, and if it reopens the box through Open, the new onClose it stores survives.
		Action callback = onClose;
		onClose = null;
		if (null != callback)
			callback();
	}

	public void OnClickClose()
	{
		Closed();
	}
}
