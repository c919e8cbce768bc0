/*
 * Keeps the popup's choices as a stadium TID plus three indexes into the play type, weather and
 * time option tables. Indexes are turned back into TIDs only when read. Open takes the quick match
 * manager's matchInfo, shows the popup and calls Apply, which seeds every choice from that info
 * and fills the stadium items. Each click handler changes one choice and then calls Refresh to
 * redraw the toggles and labels. OnClickOk reads the four TIDs, closes the popup, then hands them
 * to the callback that Apply saved.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup for the quick match settings: stadium, innings (play type option), weather and time.
/// It starts from the match's current settings and hands the four choices to the caller on OK
/// (stadium TID, play type option TID, weather option TID, time option TID).
/// </summary>
public class QuickMatchSettingUI : UIBase
{
	public delegate void OnApply(int stadiumTID, int playTypeOptionTID, int weatherTID, int timeTID);

	[SerializeField] private PopupFrameUI frameUI = null;
	/// <summary>
	/// One item per quick match team group; an item offers that team's home stadium.
	/// </summary>
	[SerializeField] private QuickMatchSettingItemUI[] stadiumItems = null;
	[SerializeField] private Text text_PlayType = null;
	[SerializeField] private Text text_Weather = null;
	[SerializeField] private Text text_Time = null;

	/// <summary>
	/// Distinct home ground TIDs in team table order. The list prevents offering a stadium twice
	/// and supplies the default choice.
	/// </summary>
	private readonly List<int> mStadiumTIDs = new List<int>();
	private int mStadiumTID = 0;
	/// <summary>
	/// Indexes rather than TIDs, so stepping through the options is plain modular arithmetic.
	/// </summary>
	private int mPlayTypeIndex = 0;
	private int mWeatherIndex = 0;
	private int mTimeIndex = 0;
	private OnApply mOnApply = null;

	public int stadiumTID { get { return mStadiumTID; } }
	/// <summary>
	/// Gives 0 when the index is out of range for the list, for example when the table is empty.
	/// </summary>
	public int playTypeOptionTID { get { return GetTID(QuickMatchPlayTypeOptionTBL.GetDataList(), mPlayTypeIndex, a => a.tID); } }
	public int weatherOptionTID { get { return GetTID(QuickMatchWeatherOptionTBL.GetDataList(), mWeatherIndex, a => a.tID); } }
	public int timeOptionTID { get { return GetTID(QuickMatchTimeOptionTBL.GetDataList(), mTimeIndex, a => a.tID); } }

	public override void Init()
	{
		base.Init();
		if (null != frameUI) { frameUI.Init(); }
	}

	public override bool Shuts()
	{
		// Goes through the static Close, which also drops the saved callback, so a dismissed popup
		// never applies.
		Close();
		return true;
	}

	public void Apply(QuickMatch.MatchInfo matchInfo, OnApply onApply)
	{
		mOnApply = onApply;

		// FindIndex gives -1 when the current TID is not in the table, and Math.Max turns that
		// into 0. For example, a weather TID missing from the table selects the first weather
		// option.
		mPlayTypeIndex = Math.Max(0, QuickMatchPlayTypeOptionTBL.GetDataList().FindIndex(a => a.tID == matchInfo.playtypeTID));
		mWeatherIndex = Math.Max(0, QuickMatchWeatherOptionTBL.GetDataList().FindIndex(a => a.tID == matchInfo.weatherTID));
		mTimeIndex = Math.Max(0, QuickMatchTimeOptionTBL.GetDataList().FindIndex(a => a.tID == matchInfo.timeTID));

		// The stadiums on offer are the home grounds of the quick match teams.
		mStadiumTIDs.Clear();
		List<QuickMatchTeamData> teams = QuickMatchTeamTBL.GetDataList();
		int itemIndex = 0;
		for (int i = 0; i < teams.Count; ++i)
		{
			TeamListData teamData = TeamListTBL.GetDataByTeamGroupTID(teams[i].teamGroupTID);
			// Teams without list data are skipped. A ground already seen is not offered again, so
			// two teams sharing a stadium produce one item.
			if (null == teamData || mStadiumTIDs.Contains(teamData.teamGround)) { continue; }

			mStadiumTIDs.Add(teamData.teamGround);
			// Items are filled only while slots remain. Stadiums past the last item still go into
			// mStadiumTIDs but get no button.
			if (null != stadiumItems && itemIndex < stadiumItems.Length && null != stadiumItems[itemIndex])
			{
				stadiumItems[itemIndex].SetActive(true);
				stadiumItems[itemIndex].SetItem(teams[i].teamGroupTID);
				++itemIndex;
			}
		}
		// Hides every unused item, so items left over from an earlier Apply with more stadiums do
		// not stay visible.
		for (; null != stadiumItems && itemIndex < stadiumItems.Length; ++itemIndex)
		{
			if (null != stadiumItems[itemIndex]) { stadiumItems[itemIndex].SetActive(false); }
		}

		// A positive prevStadiumID wins even if no item offers it. Otherwise the first distinct
		// ground is chosen, or 0 when there is none.
		mStadiumTID = (0 < matchInfo.prevStadiumID) ? matchInfo.prevStadiumID : (0 < mStadiumTIDs.Count ? mStadiumTIDs[0] : 0);
		Refresh();
	}

	private void Refresh()
	{
		if (null != stadiumItems)
		{
			for (int i = 0; i < stadiumItems.Length; ++i)
			{
				// Only visible items are toggled, and only those whose StadiumTID equals the
				// choice turn on. No item is on if the choice matches none of them.
				if (null != stadiumItems[i] && stadiumItems[i].isActive)
					stadiumItems[i].OnToggle(stadiumItems[i].StadiumTID == mStadiumTID);
			}
		}

		QuickMatchPlayTypeOptionData playType = GetRow(QuickMatchPlayTypeOptionTBL.GetDataList(), mPlayTypeIndex);
		// The weather and time labels go from the option TIDs to the weather and time setting
		// tables; a missing row leaves the label empty.
		WeatherSettingData weather = WeatherSettingTBL.GetData(weatherOptionTID);
		TimeSettingData time = TimeSettingTBL.GetData(timeOptionTID);
		if (null != text_PlayType) { text_PlayType.text = (null != playType) ? QuickMatch.Utility.GetInninName(playType.playRuleType) : string.Empty; }
		if (null != text_Weather) { text_Weather.text = (null != weather) ? Manage.Utility.GetString(weather.nameTID) : string.Empty; }
		if (null != text_Time) { text_Time.text = (null != time) ? Manage.Utility.GetString(time.nameTID) : string.Empty; }
	}

	private static T GetRow<T>(List<T> list, int index) where T : class
	{
		return (null != list && 0 <= index && index < list.Count) ? list[index] : null;
	}

	private static int GetTID<T>(List<T> list, int index, Func<T, int> tid) where T : class
	{
		T row = GetRow(list, index);
		return (null != row) ? tid(row) : 0;
	}

	private static int Step(int index, int count, int step)
	{
		// Wraps in both directions, and adding count keeps the sum non-negative for a step of -1.
		// With count 4, index 0 and step -1 give (0 - 1 + 4) % 4 = 3, and index 3 with step 1
		// gives 0. An empty list gives 0.
		return (0 < count) ? (index + step + count) % count : 0;
	}

	public void OnSelectStadium(int itemIndex)
	{
		if (null == stadiumItems || itemIndex < 0 || itemIndex >= stadiumItems.Length || null == stadiumItems[itemIndex]) { return; }
		// Takes the item's own StadiumTID, so the choice follows what the item shows.
		mStadiumTID = stadiumItems[itemIndex].StadiumTID;
		Refresh();
	}

	public void SelectStadium(int stadiumTID)
	{
		// Accepts any TID unchecked; one that no item offers leaves every stadium toggle off.
		mStadiumTID = stadiumTID;
		Refresh();
	}

	public void OnClickPlayType(int step)
	{
		mPlayTypeIndex = Step(mPlayTypeIndex, QuickMatchPlayTypeOptionTBL.GetDataList().Count, step);
		Refresh();
	}

	public void OnClickWeather(int step)
	{
		mWeatherIndex = Step(mWeatherIndex, QuickMatchWeatherOptionTBL.GetDataList().Count, step);
		Refresh();
	}

	public void OnClickTime(int step)
	{
		mTimeIndex = Step(mTimeIndex, QuickMatchTimeOptionTBL.GetDataList().Count, step);
		Refresh();
	}

	public void OnClickOk()
	{
		// Close clears mOnApply, so the callback is copied first and called only after the popup
		// is hidden.
		OnApply onApply = mOnApply;
		int stadium = stadiumTID, playType = playTypeOptionTID, weather = weatherOptionTID, time = timeOptionTID;
		Close();
		if (null != onApply) { onApply(stadium, playType, weather, time); }
	}

	public void OnClickClose()
	{
		Close();
	}

	///////////////////////////// STATIC ////////////////////////////////

	public static QuickMatchSettingUI Open(OnApply onApply)
	{
		DataCenter.QuickMatchManagerX mgr = DataCenter.Inst.quickMatchMgr;
		// Without a manager or its matchInfo nothing opens and null is returned, so callers must
		// check the result.
		if (null == mgr || null == mgr.matchInfo) { return null; }

		QuickMatchSettingUI ui = MainUI.ActiveUI<QuickMatchSettingUI>(UI.QuickMatchSettingUI, new UIResc("QuickMatch", "QuickMatchSettingUI"), 900, true);
		if (null != ui)
		{
			ui.Apply(mgr.matchInfo, onApply);
		}
		return ui;
	}

	public static void Close()
	{
		// Finds the live instance through MainUI, so no reference is needed, and nothing happens
		// when the popup is absent. Clearing mOnApply keeps a later OnClickOk from firing an
		// earlier callback.
		QuickMatchSettingUI ui = MainUI.GetUI<QuickMatchSettingUI>(UI.QuickMatchSettingUI);
		if (null != ui)
		{
			ui.mOnApply = null;
			ui.SetActive(false);
		}
	}
}
