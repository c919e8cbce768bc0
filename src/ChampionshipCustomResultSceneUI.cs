/*
 * Result view that sets its title string and shows the tournament schedule, centring it after each
 * Apply. The reward button forwards to onReward. The schedule is optional: without it, Init only
 * sets the string and Apply does nothing.
 */
using System;
using UnityEngine;

using Manage;

public class ChampionshipCustomResultSceneUI : UIBase
{
	#region UI Variables

	[SerializeField]
	Unit.UnitStringUI unit_Strings;

	[SerializeField]
	ChampionshipCustomScheduleUI ui_Scehdule;

	#endregion

	public Action onReward
	{
		get;
		set;
	}

	private ChampionshipManager champMgr
	{
		get { return Singleton<ChampionshipManager>.Inst; }
	}

	public ChampionshipCustomResultSceneUI()
	{
	}

	public override void Init()
	{
		base.Init();

		InitString();

		if (null != ui_Scehdule)
		{
			ui_Scehdule.Init();
		}
	}

	public override void Clear()
	{
		base.Clear();
	}

	public void Apply()
	{
		if (null != ui_Scehdule)
		{
			ui_Scehdule.Apply();
			// Centring follows Apply, so the view is positioned on the freshly filled schedule.
			ui_Scehdule.CenterPosition();
		}
	}

	private void InitString()
	{
		// 대회 일정
		Unit.UnitStringUI.Set(unit_Strings, 0, 950078);
	}

	#region Button Events
	public void OnClickReward()
	{
		if (null != onReward)
			onReward();
	}
	#endregion

	#region Sound Event
	public void OnOKSound()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
	}
	#endregion
}
