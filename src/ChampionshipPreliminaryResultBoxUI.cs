/*
 * Preliminary round result popup. Open reuses or activates the instance, forces it active and
 * reruns Init and Apply. Apply sets the title, picks the win or lose group by isTournament, and
 * writes the room name, rank, record, points and reward. OK and Shuts invoke onOk before hiding,
 * while OnClose hides without it. While isTournament is set, LateUpdate rebuilds the listed
 * layouts every frame.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Unit;
using Lorrotix.UI;

public class ChampionshipPreliminaryResultBoxUI : UIBase
{
	[SerializeField] private UnitStringUI unit_String;
	[SerializeField] private GameObject go_LoseGroup;
	[SerializeField] private PopupFrameUI frameUI;
	[SerializeField] private UILabel label_ChampionshipName;
	[SerializeField] private UILabel label_TotalUserCount;
	[SerializeField] private UILabel label_NextRoundUserCount;
	[SerializeField] private ResultUI resultUI;
	[SerializeField] private UnitItemUI itemUnit_Reward;
	[SerializeField] private UILabel label_RewardName;

	[SerializeField] private GameObject go_WinGroup;
	[SerializeField] private ResultUI ui_WinResult;

	[SerializeField] private RectTransform[] rt_Rebuilds;

	/// <summary>
	/// Set only by ApplyGroup; it stays true until an Apply runs with isTournament false.
	/// </summary>
	private bool isRebuild;

	[Serializable]
	public class ResultUI
	{
		public UILabel label_Rank;
		public UILabel label_Record;
		public UILabel label_Point;

	}
	private SetInfo mSetInfo = new SetInfo();
	/// <summary>
	/// Returns the loaded popup's SetInfo, or a fresh one when none is loaded.
	/// </summary>
	public static SetInfo setInfo
	{
		get
		{
			ChampionshipPreliminaryResultBoxUI ui = MainUI.GetUI<ChampionshipPreliminaryResultBoxUI>(UI.ChampionshipPreliminaryResultBoxUI);
			return (null != ui && null != ui.mSetInfo) ? ui.mSetInfo : new SetInfo();
		}
	}

	public class SetInfo
	{
		/// <summary>
		/// Chooses the win group over the lose group and turns on the per-frame layout rebuild.
		/// </summary>
		public bool isTournament;

		public string roomName;
		public int tryoutRank;
		public int tryoutPoint;
		public int winCount;
		public int drawCount;
		public int loseCount;

		public ItemUnitEx rewardItem;

		public Action onOk;

		/// <summary>
		/// Total games for the record label: 3 wins, 1 draw and 2 losses give 6.
		/// </summary>
		public int gameCount { get { return winCount + drawCount + loseCount; } }

		public void Reset()
		{
			roomName = null;
			tryoutRank = 0;
			tryoutPoint = 0;
			winCount = 0;
			drawCount = 0;
			loseCount = 0;
			rewardItem = null;
			onOk = null;
		}
	}

	public static void Open(SetInfo setInfo)
	{
		ChampionshipPreliminaryResultBoxUI ui = MainUI.GetUI<ChampionshipPreliminaryResultBoxUI>(UI.ChampionshipPreliminaryResultBoxUI);
		if (null == ui)
		{
			ui = MainUI.ActiveUI<ChampionshipPreliminaryResultBoxUI>(UI.ChampionshipPreliminaryResultBoxUI
			                                                         , new UIResc(2027)
			                                                         , 920, false, false);
		}
		if (null != ui)
		{
			ui.SetActive(true);
			ui.Init();
			ui.Apply(setInfo);
		}
	}

	public static void Close()
	{
		MainUI.InactiveUI<ChampionshipPreliminaryResultBoxUI>(UI.ChampionshipPreliminaryResultBoxUI);
	}

	private void LateUpdate()
	{
		if (!isRebuild) return;

		for (int i = 0; i < rt_Rebuilds.Length; ++i)
		{
			// Forces each listed RectTransform's layout to recalculate at once rather than waiting
			// for the next layout pass.
			LayoutRebuilder.ForceRebuildLayoutImmediate(rt_Rebuilds[i]);
		}
	}

	public override void Init()
	{
		base.Init();

		if (null != frameUI)
		{
			frameUI.Init();
		}

		InitString();
	}

	public override bool Shuts()
	{
		if (null != mSetInfo && null != mSetInfo.onOk)
		{
			mSetInfo.onOk();
		}

		ClosePopup();
		return true;
	}

	public void Apply(SetInfo setInfo)
	{
		// The title is set even when setInfo is null; the other steps need a non-null SetInfo.
		if (null != frameUI)
		{
			frameUI.SetTitle(951111);
		}

		mSetInfo = setInfo;
		if (null == mSetInfo) return;

		ApplyGroup();

		ApplyRoom();

		ApplyResult();

		ApplyReward();
	}

	private void InitString()
	{
		UnitStringUI.Set(unit_String, 0, 951112);
		UnitStringUI.Set(unit_String, 1, " ");
		UnitStringUI.Set(unit_String, 2, 951114);
		UnitStringUI.Set(unit_String, 3, 951115);
		UnitStringUI.Set(unit_String, 4, 951116);
		UnitStringUI.Set(unit_String, 5, 951154);
		UnitStringUI.Set(unit_String, 6, 951085);
		UnitStringUI.Set(unit_String, 7, 951155);
		UnitStringUI.Set(unit_String, 8, 951156);
		UnitStringUI.Set(unit_String, 9, 951157);
		UnitStringUI.Set(unit_String, 10, 992018);
	}

	private void ClosePopup()
	{
		SetActive(false);
	}

	private void ApplyGroup()
	{
		UIUtil.SetActive(go_WinGroup, mSetInfo.isTournament);
		UIUtil.SetActive(go_LoseGroup, !mSetInfo.isTournament);

		isRebuild = mSetInfo.isTournament;
	}

	private void ApplyRoom()
	{
		UIUtil.SetText(label_ChampionshipName, mSetInfo.roomName);
	}

	private void ApplyResult()
	{
		if (null != resultUI)
		{
			// Both result blocks get the same values; only the one in the visible group is seen.
			UIUtil.SetText(resultUI.label_Rank, 951097, mSetInfo.tryoutRank);
			UIUtil.SetText(resultUI.label_Record, 950560, mSetInfo.gameCount, mSetInfo.winCount, mSetInfo.drawCount, mSetInfo.loseCount);
			UIUtil.SetText(resultUI.label_Point, 951117, mSetInfo.tryoutPoint);
		}

		if (null != ui_WinResult)
		{
			UIUtil.SetText(ui_WinResult.label_Rank, 951097, mSetInfo.tryoutRank);
			UIUtil.SetText(ui_WinResult.label_Record, 950560, mSetInfo.gameCount, mSetInfo.winCount, mSetInfo.drawCount, mSetInfo.loseCount);
			UIUtil.SetText(ui_WinResult.label_Point, 951117, mSetInfo.tryoutPoint);
		}
	}

	private void ApplyReward()
	{
		if (null != itemUnit_Reward)
		{
			// rewardItem must be set, since its TID, count and item name are read here.
			itemUnit_Reward.Apply(mSetInfo.rewardItem.itemTID, mSetInfo.rewardItem.itemCount, UnitItemUI.NameType.xCOUNT);
		}

		UIUtil.SetText(label_RewardName, mSetInfo.rewardItem.itemData.itemName);
	}

	public void OnClose()
	{
		ClosePopup();
	}

	public void OnOK()
	{
		// Runs onOk before hiding, as Shuts does.
		if (null != mSetInfo && null != mSetInfo.onOk)
		{
			mSetInfo.onOk();
		}

		ClosePopup();
	}
}
