using UnityEngine;

/// <summary>
/// The weekly one-pick ranking, with the user's own place, and the rank rewards; tab 0 shows the
/// ranking, tab 1 the rewards.
/// </summary>
public class Today1PickRankUI : UIBase
{
	[SerializeField] Today1PickRankInfoUI myRankUI = null;
	[SerializeField] Today1PickRankListUI rankListUI = null;
	[SerializeField] Today1PickRankRewardUI rankRewardUI = null;

	public static Today1PickRankUI Open(int tab)
	{
		Today1PickRankUI ui = MainUI.ActiveUI<Today1PickRankUI>(UI.Today1PickRank, new UIResc("TodayMode", "Today1PickRankUI"), 950, true, false);
		if (null != ui)
		{
			ui.SetActive(true);
			ui.OnSelectTab(tab);
		}
		return ui;
	}

	public void OnSelectTab(int tab)
	{
		UIUtil.SetActive(rankListUI, 0 == tab);
		UIUtil.SetActive(rankRewardUI, 0 != tab);

		if (0 == tab)
		{
			if (null != myRankUI)
				myRankUI.Apply();
			if (null != rankListUI)
				rankListUI.Apply();
		}
		else if (null != rankRewardUI)
		{
			rankRewardUI.Apply();
		}
	}

	public void OnClickClose()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		MainUI.InactiveUI<Today1PickRankUI>(UI.Today1PickRank);
	}
}
