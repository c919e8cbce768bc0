/*
 * Shows the batter or pitcher main tab header. Apply records the tab, sets the color group to the
 * state serialized for that tab (Normal for any other tab) and shows only the matching effect
 * object. The button handlers pass through OnChangeTab, which ignores a tap on the current tab and
 * otherwise applies it and raises onTabChange.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;

public class LineupManageTopUI : UIBase
{
	[SerializeField]
	private UIColorGroup ui_ColorGroup;
	[SerializeField]
	private ColorUnit.State batterState;
	[SerializeField]
	private ColorUnit.State pitcherState;
	[SerializeField]
	private GameObject go_EffBatter;
	[SerializeField]
	private GameObject go_EffPitcher;

	public Action<LineupUI.MainTab> onTabChange;

	private LineupUI.MainTab curTab;

	public override void Init()
	{
		base.Init();

		// Both effects start hidden until Apply picks one.
		UIUtil.SetActive(go_EffPitcher, false);
		UIUtil.SetActive(go_EffBatter, false);
	}

	public void Apply (LineupUI.MainTab tab)
	{
		this.curTab = tab;

		ApplyTabColor(tab);
		ApplyEffect(tab);
	}

	private void ApplyTabColor (LineupUI.MainTab tab)
	{
		if (null == ui_ColorGroup)
			return;

		ColorUnit.State state = ColorUnit.State.Normal;

		if (LineupUI.MainTab.Batter == tab)
			state = batterState;
		else if (LineupUI.MainTab.Pitcher == tab)
			state = pitcherState;

		ui_ColorGroup.Set(state);
	}

	private void ApplyEffect(LineupUI.MainTab tab)
	{
		UIUtil.SetActive(go_EffPitcher, (LineupUI.MainTab.Pitcher == tab));
		UIUtil.SetActive(go_EffBatter, (LineupUI.MainTab.Batter == tab));
	}

	private void OnChangeTab (LineupUI.MainTab tab)
	{
		if (this.curTab == tab)
			return;

		Apply(tab);

		if (null != onTabChange)
			onTabChange(tab);
	}

	public void OnClickBatterTab()
	{
		OnChangeTab(LineupUI.MainTab.Batter);
	}

	public void OnClickPitcherTab()
	{
		OnChangeTab(LineupUI.MainTab.Pitcher);
	}

	public void OnMenuSound()
	{
		AppSound.PlayUISound(UIEffectSound.MenuSelect, true);
	}
}
