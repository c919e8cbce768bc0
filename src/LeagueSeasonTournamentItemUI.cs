/*
 * Draws one bracket series: both sides' win counts, each side's colour by whether it is still in,
 * and a marker when this series is the one being played. Apply stores the series so a later tap
 * can report it through onItemClick. Selection is set apart from Apply by the owner through
 * SetSelect.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One series of the postseason bracket: the two sides' wins, dimmed when out, the series being
/// played marked; a tap selects the series.
/// </summary>
public class LeagueSeasonTournamentItemUI : UIBase
{
	[SerializeField] private Text text_Team1WinCount;
	[SerializeField] private Text text_Team2WinCount;
	[SerializeField] private ColorSetter colorSetter_Team1;
	[SerializeField] private ColorSetter colorSetter_Team2;
	[SerializeField] private GameObject go_Current;
	[SerializeField] private GameObject go_Select;

	public System.Action<LeagueSeason.SeriesType> onItemClick;

	/// <summary>
	/// Set only by Apply; a tap before any Apply reports the enum's default value.
	/// </summary>
	LeagueSeason.SeriesType seriesType;

	public void Apply(LeagueSeason.SeriesType seriesType, LeagueSeason.SeriesType currentType, int team1WinCount, int team2WinCount, bool isTeam1Enabled, bool isTeam2Enabled)
	{
		this.seriesType = seriesType;

		UIUtil.SetText(text_Team1WinCount, team1WinCount.ToString());
		UIUtil.SetText(text_Team2WinCount, team2WinCount.ToString());

		// Custom0 marks a side still in, Custom1 a side that is out.
		if (null != colorSetter_Team1)
			colorSetter_Team1.SetColor(isTeam1Enabled ? ColorSetter.State.Custom0 : ColorSetter.State.Custom1);
		if (null != colorSetter_Team2)
			colorSetter_Team2.SetColor(isTeam2Enabled ? ColorSetter.State.Custom0 : ColorSetter.State.Custom1);

		// The marker shows only when this item's series equals the one passed as current.
		UIUtil.SetActive(go_Current, seriesType == currentType);
	}

	public void SetSelect(bool isSelect)
	{
		UIUtil.SetActive(go_Select, isSelect);
	}

	public void OnClickItem()
	{
		// The sound plays even when no listener is attached.
		AppSound.PlayUISound(UIEffectSound.MenuSelect);

		if (null != onItemClick)
			onItemClick(seriesType);
	}
}
