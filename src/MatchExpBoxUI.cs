/*
 * Shows each player's experience from a GameReward: Open activates the box through MainUI at layer
 * 950 and fills it, and Close deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The experience each player gained in the match.
/// </summary>
public class MatchExpBoxUI : UIBase
{
	[SerializeField] private Text[] text_Names;
	[SerializeField] private Text[] text_Exps;

	public static MatchExpBoxUI Open(Match.GameReward gameReward)
	{
		MatchExpBoxUI ui = MainUI.ActiveUI<MatchExpBoxUI>(UI.MatchExpBoxUI, new UIResc("Match", "MatchExpBoxUI"), 950, true, false);
		if (null != ui)
		{
			ui.SetActive(true);
			ui.Apply(gameReward);
		}
		return ui;
	}

	public static void Close()
	{
		MainUI.InactiveUI<MatchExpBoxUI>(UI.MatchExpBoxUI);
	}

	void Apply(Match.GameReward gameReward)
	{
		if (null == text_Names || null == text_Exps)
			return;

		// Rows follow the name cells. A row past the end of addExpList, or every row when the list
		// is null, is blanked, and an exp cell is written only when text_Exps has that index.
		for (int i = 0; i < text_Names.Length; ++i)
		{
			bool isValid = null != gameReward.addExpList && i < gameReward.addExpList.Count;
			Match.GameReward.EXP exp = isValid ? gameReward.addExpList[i] : null;
			UIUtil.SetText(text_Names[i], isValid ? Manage.Utility.GetPlayerNameText(exp.TID) : string.Empty);
			if (i < text_Exps.Length)
				UIUtil.SetText(text_Exps[i], isValid ? string.Format("+{0}", exp.addExp) : string.Empty);
		}
	}

	public void OnClickClose()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		Close();
	}
}
