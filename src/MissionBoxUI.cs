using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The missions box: a tab for the daily missions (asked of the server each time the box opens),
/// one for the growth missions of the seasons, which the box rewards or moves to, and the hall of
/// fame: the best player of each achievement, with one's own record beside it.
/// </summary>
public class MissionBoxUI : PopupBase
{
	[SerializeField] private PopupFrameUI frameUI = null;
	[SerializeField] private Button[] button_Tabs = null;
	[SerializeField] private DailyMissionUI dailyUI = null;
	[SerializeField] private GrowthMissionUI growthUI = null;
	[SerializeField] private HofListUI hofListUI = null;

	private MissionBox.SetInfo setInfo = null;
	private Hof hof = null;
	private bool isHofTab = false;
	private int hofFilter = -1;

	public static MissionBoxUI Open(MissionBox.SetInfo setInfo)
	{
		MissionBoxUI ui = MainUI.ActiveUI<MissionBoxUI>(UI.MissionBoxUI, new UIResc("Common", "Mission", "MissionBoxUI"), 950);
		if (null != ui)
			ui.Apply(null != setInfo ? setInfo : new MissionBox.SetInfo());
		return ui;
	}

	/// <summary>
	/// Shows the open box's missions again, e.g. when they came from the server.
	/// </summary>
	public static void Refresh()
	{
		MissionBoxUI ui = MainUI.GetUI<MissionBoxUI>(UI.MissionBoxUI);
		if (null != ui && ui.isActive && null != ui.setInfo && !ui.isHofTab)
			ui.ApplyTab();
	}

	/// <summary>
	/// The hall of fame's best players came.
	/// </summary>
	public static void ApplyHof(Hof.PacketData.OtherItemList itemList)
	{
		MissionBoxUI ui = MainUI.GetUI<MissionBoxUI>(UI.MissionBoxUI);
		if (null == ui || null == ui.hof)
			return;

		ui.hof.SetData(itemList);
		ui.RefreshHof();
	}

	/// <summary>
	/// One's own hall of fame records came.
	/// </summary>
	public static void ApplyHofMyInfo(Hof.PacketData.MyInfoList myInfoList)
	{
		MissionBoxUI ui = MainUI.GetUI<MissionBoxUI>(UI.MissionBoxUI);
		if (null == ui || null == ui.hof)
			return;

		ui.hof.SetData(myInfoList);
		ui.RefreshHof();
	}

	public override void Init()
	{
		base.Init();

		if (null != frameUI)
			frameUI.Init();
		if (null != dailyUI)
			dailyUI.Init();
		if (null != growthUI)
		{
			growthUI.Init();
			growthUI.onClickSlotAction = OnClickGrowth;
		}
	}

	public void Apply(MissionBox.SetInfo setInfo)
	{
		this.setInfo = setInfo;
		isHofTab = false;

		ApplyTab();
		Singleton<DataGlobalProtocol>.Inst.OnSend_R_MISSION_DAILY_INFO();
	}

	private void ApplyTab()
	{
		// The hall of fame's tab follows the missions' tabs.
		int tab = isHofTab ? (int)MissionBox.MissionTab.Guide + 1 : (int)setInfo.currentTab;
		for (int i = 0; i < button_Tabs.Length; ++i)
			button_Tabs[i].interactable = (i != tab);

		UIUtil.SetActive(dailyUI, !isHofTab && MissionBox.MissionTab.Daily == setInfo.currentTab);
		UIUtil.SetActive(growthUI, !isHofTab && MissionBox.MissionTab.Guide == setInfo.currentTab);
		UIUtil.SetActive(hofListUI, isHofTab);
		if (isHofTab)
		{
			ShowHof();
			return;
		}

		MissionUI ui = (MissionBox.MissionTab.Daily == setInfo.currentTab) ? (MissionUI)dailyUI : growthUI;
		if (null == ui)
			return;

		if (null != frameUI)
			frameUI.SetTitle(ui.TitleID);
		ui.Apply();
		ui.Refresh();
	}

	/// <summary>
	/// A growth mission whose count is reached gives its reward; one going on moves to its scene.
	/// </summary>
	private void OnClickGrowth(Mission.GrowthBase data)
	{
		if (null == data)
			return;

		switch (data.state)
		{
			case Mission.GrowthState.Reward:
				Singleton<DataGlobalProtocol>.Inst.OnSend_R_MISSION_GROW_REWARD(data.mission.seasonTID);
				break;
			case Mission.GrowthState.Doing:
				Shuts();
				AppMove.Action(data.mission.sceneType);
				break;
		}
	}

	/// <summary>
	/// The hall of fame of the first category, its achievements filtered by sub category; the
	/// records are asked of the server.
	/// </summary>
	private void ShowHof()
	{
		if (null == hofListUI)
			return;

		if (null == hof)
		{
			hof = new Hof();
			hof.Init();
			hofListUI.Init(hof.itemCountMax);
			hofListUI.onChangedFilterDropdown = OnHofFilter;
		}

		HofCategory category = hof.GetCategory(0);
		hofFilter = -1;
		hofListUI.Apply(hof.GetItemsIncludeSubCategories(0), Hof.RecordType.Total, null == category ? new List<string>() : category.subCategoryStrings);
		Net.GProtocol.OnSend_R_MISSION_HOF_MY_INFO(0);
		Net.GProtocol.OnSend_R_MISSION_HOF(0, Hof.RecordType.Total, 0);
	}

	private void RefreshHof()
	{
		if (isHofTab && null != hofListUI)
			hofListUI.Refresh(hofFilter < 0 ? hof.GetItemsIncludeSubCategories(0) : hof.GetItemsIncludeSubCategories(0, hofFilter), Hof.RecordType.Total);
	}

	private void OnHofFilter(int index)
	{
		hofFilter = index;
		RefreshHof();
	}

	private void OnSelectTab(MissionBox.MissionTab tab)
	{
		AppSound.PlayUISound(UIEffectSound.MenuSelect);
		isHofTab = false;
		setInfo.currentTab = tab;
		ApplyTab();
	}

	public void OnClickDailyTab()
	{
		OnSelectTab(MissionBox.MissionTab.Daily);
	}

	public void OnClickGrowthTab()
	{
		OnSelectTab(MissionBox.MissionTab.Guide);
	}

	public void OnClickHofTab()
	{
		AppSound.PlayUISound(UIEffectSound.MenuSelect);
		isHofTab = true;
		ApplyTab();
	}

	public override bool Shuts()
	{
		SetActive(false);
		if (null != setInfo && null != setInfo.onClose)
			setInfo.onClose();
		return true;
	}
}
