/*
 * Opens the one-pick rule popup through MainUI and fills its two panels from
 * TodayModePickPointTBL, picking rows by type: true for the batter panel, false for the pitcher
 * panel. Closing plays the cancel sound and hides the popup again.
 */
using UnityEngine;

/// <summary>
/// The point rules of the daily one-pick: what batters and pitchers score.
/// </summary>
public class Today1PickRuleUI : UIBase
{
	[SerializeField] Today1PickPointRuleInfoUI batterRuleUI = null;
	[SerializeField] Today1PickPointRuleInfoUI pitcherRuleUI = null;

	public static Today1PickRuleUI Open()
	{
		Today1PickRuleUI ui = MainUI.ActiveUI<Today1PickRuleUI>(UI.Today1PickRule, new UIResc("TodayMode", "Today1PickRuleUI"), 950, true, false);
		// ActiveUI can give null, so the popup is shown and filled only when an instance came
		// back.
		if (null != ui)
		{
			ui.SetActive(true);
			ui.Apply();
		}
		return ui;
	}

	public void Apply()
	{
		if (null != batterRuleUI)
			batterRuleUI.Apply(TodayModePickPointTBL.GetDataByType(true));
		if (null != pitcherRuleUI)
			pitcherRuleUI.Apply(TodayModePickPointTBL.GetDataByType(false));
	}

	public void OnClickClose()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		MainUI.InactiveUI<Today1PickRuleUI>(UI.Today1PickRule);
	}
}
