using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup listing a quick match team's pitchers so the user picks its starter. Picking a card hands
/// the player to the caller and closes the popup.
/// </summary>
public class QuickMatchSelectSPUI : UIBase
{
	[SerializeField] private PopupFrameUI frameUI = null;
	[SerializeField] private LineupManageListUI listUI = null;

	private LineupUI.SetInfo mSetInfo = null;
	private Action<PlayerBase> mOnSelect = null;

	public override void Init()
	{
		base.Init();

		if (null != frameUI) { frameUI.Init(); }
		if (null != listUI)
		{
			listUI.Init();
			listUI.onSelectPlayer = OnSelectPlayer;
		}
	}

	public override bool Shuts()
	{
		Close();
		return true;
	}

	public void Apply(LineupUI.SetInfo setInfo, Action<PlayerBase> onSelect)
	{
		mSetInfo = setInfo;
		mOnSelect = onSelect;
		if (null == mSetInfo) { return; }

		// Only pitchers are offered: the list shows the main lineup of the pitcher tab.
		mSetInfo.mainTab = LineupUI.MainTab.Pitcher;
		mSetInfo.subTab = LineupUI.SubTab.Graph;

		if (null != listUI) { listUI.Apply(mSetInfo); }
	}

	/// <summary>
	/// A batter or an empty card is ignored; the popup stays open until a pitcher is chosen.
	/// </summary>
	public void OnSelectPlayer(PlayerBase pBase)
	{
		if (null == pBase || !pBase.isPitcher) { return; }

		Action<PlayerBase> onSelect = mOnSelect;
		Close();
		if (null != onSelect) { onSelect(pBase); }
	}

	public void OnClickClose()
	{
		Close();
	}

	///////////////////////////// STATIC ////////////////////////////////

	public static QuickMatchSelectSPUI Open(LineupUI.SetInfo setInfo, Action<PlayerBase> onSelect)
	{
		QuickMatchSelectSPUI ui = MainUI.ActiveUI<QuickMatchSelectSPUI>(UI.QuickMatchSelectSPUI, new UIResc("QuickMatch", "QuickMatchSelectSPUI"), 900, true);
		if (null != ui)
		{
			ui.Apply(setInfo, onSelect);
		}
		return ui;
	}

	public static void Close()
	{
		QuickMatchSelectSPUI ui = MainUI.GetUI<QuickMatchSelectSPUI>(UI.QuickMatchSelectSPUI);
		if (null != ui)
		{
			ui.mOnSelect = null;
			ui.SetActive(false);
		}
	}
}
