/*
 * Championship result popup. Open reuses or activates the instance, forces it active, reruns Init,
 * replaces onOK (null when omitted) and calls Apply. Apply has an empty body, so the serialized
 * result and reward fields are not written here. OnOK closes through MainUI.InactiveUI first and
 * then invokes onOK, while OnClose closes without it.
 */
using UnityEngine;
using System;
using Unit;
using Lorrotix.UI;

public class ChampionshipResultBoxUI : UIBase
{
	[SerializeField] private PopupFrameUI frameUI;
	[SerializeField] private UILabel label_ChampionshipName;
	[SerializeField] private ResultUI resultUI;
	[SerializeField] private RewardUI rewardUI;

	public Action onOK;

	[Serializable]
	public class ResultUI
	{
		[SerializeField] private UILabel label_Title;

		[SerializeField] private UISprite sprite_Emblem;
		[SerializeField] private UILabel label_UserName;
		[SerializeField] private UISprite sprite_MatchResult;
		[SerializeField] private UILabel label_ScoreResult;

		[SerializeField] private UILabel label_GoNextRound;
	}
	[Serializable]
	public class RewardUI
	{
		[SerializeField] private UILabel label_Title;
		[SerializeField] private UnitItemUI itemUnit_Reward;
		[SerializeField] private UILabel label_RewardGuide;
	}

	public static void Open(Action onOK = null)
	{
		ChampionshipResultBoxUI ui = MainUI.GetUI<ChampionshipResultBoxUI>(UI.ChampionshipResultBoxUI);
		if (null == ui)
		{
			ui = MainUI.ActiveUI<ChampionshipResultBoxUI>(UI.ChampionshipResultBoxUI
			                                              , new UIResc(2028)
			                                              , 920, false, false);
		}
		if (null != ui)
		{
			ui.SetActive(true);
			ui.Init();
			// Replaced on every Open, so a callback from an earlier call is dropped.
			ui.onOK = onOK;
			ui.Apply();
		}
	}

	public static void Close()
	{
		MainUI.InactiveUI<ChampionshipResultBoxUI>(UI.ChampionshipResultBoxUI);
	}

	public override void Init()
	{
		base.Init();

		if (null != frameUI)
		{
			frameUI.Init();
		}
	}

	public void Apply()
	{
	}

	public void OnOK()
	{
		Close();

		if (null != onOK)
		{
			onOK();
		}
	}

	public void OnClose()
	{
		Close();
	}
}
