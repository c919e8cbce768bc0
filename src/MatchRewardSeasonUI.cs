/*
 * Shows a season match result popup. Apply stores a SetInfo, then ApplyResult works out win, draw
 * or lose for each side from the two scores, colours both team score panels and writes the user's
 * outcome as the headline. ApplyReward then writes the name and count of the first reward item.
 * Each TeamScore panel sets its team mark, score text and colour, and skips any widget not wired
 * in the inspector. Shuts plays the cancel sound before hiding, while OnClickClose only hides.
 */
using System.Collections.Generic;

using Unit;

public class MatchRewardSeasonUI : UIBase
{
	public enum Result
	{
		WIN,
		DRAW,
		LOSE,
	}

	[System.Serializable]
	public class TeamScore
	{
		public UnitTeamUI	unit_team;
		public ColorSetter	colorSetter;
		public UnityEngine.UI.Text	text_Score;

		/// <summary>
		/// Only WIN gives Custom2; DRAW and LOSE both give Custom3, so a drawn side is coloured
		/// like the losing side.
		/// </summary>
		public void Apply(int teamTID, int teamScore, Result res)
		{
			if (null != unit_team)
			{
				unit_team.SetTeamMarkByTeamTID(teamTID);
			}

			if (null != text_Score)
			{
				UIUtil.SetText(text_Score, teamScore.ToString());
			}

			if (null != colorSetter)
			{
				colorSetter.SetColor(res == Result.WIN ? ColorSetter.State.Custom2 : ColorSetter.State.Custom3);
			}
		}
	}

	/// <summary>
	/// Input for Apply, filled by the caller; Reset zeroes the scores and team ids, makes the user
	/// the home side and empties the rewards, so one instance can be reused.
	/// </summary>
	public class SetInfo
	{
		public int	awayTeamTID;
		public int	awayScore;
		public int	homeTeamTID;
		public int	homeScore;
		public bool	isUserAway;
		public List<ItemUnit> rewardItems;

		public SetInfo()
		{
			rewardItems = new List<ItemUnit>();
		}

		public void Reset()
		{
			awayTeamTID = 0;
			awayScore = 0;
			homeTeamTID = 0;
			homeScore = 0;
			isUserAway = false;
			// Recreates the list if it was nulled, then clears it, so rewardItems is non-null
			// after Reset.
			if (rewardItems == null) rewardItems = new List<ItemUnit> ();
			if (rewardItems != null) rewardItems.Clear ();
		}

		/// <summary>
		/// Uses no fields; swapping the arguments gives the other side's result, e.g. (3, 1) is
		/// WIN, (1, 3) is LOSE and (2, 2) is DRAW.
		/// </summary>
		public Result GetResult(int userScore, int otherScore)
		{
			if (userScore > otherScore) return Result.WIN;
			if (userScore < otherScore) return Result.LOSE;
			return Result.DRAW;
		}
	}

	[UnityEngine.SerializeField] private UnitStringUI	unit_Strings = null;
	[UnityEngine.SerializeField] private TeamScore	awayScoreUI = null;
	[UnityEngine.SerializeField] private TeamScore	homeScoreUI = null;
	[UnityEngine.SerializeField] private UnityEngine.UI.Text	text_Result = null;
	[UnityEngine.SerializeField] private ColorSetter	cs_Result = null;
	[UnityEngine.SerializeField] private UnityEngine.UI.Text	text_Reward = null;

	/// <summary>
	/// Last SetInfo passed to Apply, read by ApplyResult and ApplyReward, which run only after a
	/// non-null Apply.
	/// </summary>
	SetInfo					mSetInfo = null;

	public override void Init()
	{
		base.Init();
	}

	public override bool Shuts()
	{
		OnCancelSound();
		ClosePopup();
		return true;
	}

	void InitString()
	{
		UnitStringUI.Set(unit_Strings, 0, 0);
	}

	public void Apply(SetInfo setInfo)
	{
		mSetInfo = setInfo;
		// A null argument is still stored, but nothing is redrawn, so the labels keep their
		// previous values.
		if (setInfo == null) return;
		ApplyResult();
		ApplyReward();
	}

	void ApplyResult()
	{
		Result awayResult = mSetInfo.GetResult(mSetInfo.awayScore, mSetInfo.homeScore);
		Result homeResult = mSetInfo.GetResult(mSetInfo.homeScore, mSetInfo.awayScore);
		// With away 2, home 5 and isUserAway true, the headline is LOSE.
		Result userResult = mSetInfo.isUserAway ? awayResult : homeResult;
		if (null != awayScoreUI) awayScoreUI.Apply(mSetInfo.awayTeamTID, mSetInfo.awayScore, awayResult);
		if (null != homeScoreUI) homeScoreUI.Apply(mSetInfo.homeTeamTID, mSetInfo.homeScore, homeResult);
		// The enum name itself (WIN, DRAW or LOSE) becomes the label text.
		if (null != text_Result) UIUtil.SetText(text_Result, userResult.ToString());
		if (null != cs_Result)
		{
			// Headline colours are Custom0, Custom1 and Custom2 for win, draw and lose.
			switch (userResult)
			{
				case Result.WIN:
					cs_Result.SetColor(ColorSetter.State.Custom0);
					break;
				case Result.DRAW:
					cs_Result.SetColor(ColorSetter.State.Custom1);
					break;
				case Result.LOSE:
					cs_Result.SetColor(ColorSetter.State.Custom2);
					break;
			}
		}
	}

	void ApplyReward()
	{
		if (null == text_Reward)
		{
			return;
		}
		// Only the first reward is shown, so rewardItems needs at least one entry whenever
		// text_Reward is wired.
		ItemUnit itemUnit = mSetInfo.rewardItems[0];
		UIUtil.SetText(text_Reward, Items.Utility.GetItemNameWithCount(itemUnit.itemTID, itemUnit.itemCount));
	}

	void ClosePopup()
	{
		SetActive(false);
	}

	public void OnClickClose()
	{
		ClosePopup();
	}

	public void OnOkSound()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
	}

	public void OnCancelSound()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
	}
}
