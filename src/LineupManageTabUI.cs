/*
 * Drives three sub-tab toggles for graph, storage and inventory. Apply shows each toggle only when
 * SetInfo allows it, turns on the one that matches setInfo.subTab, and colors the tabs. When a
 * toggle turns on, its handler recolors the tabs so the active one is Touched and the rest Normal,
 * then reports the tab through onTabChange. Off events are ignored, so one switch reports a single
 * change.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;

public class LineupManageTabUI : UIBase
{
	[Serializable]
	private class TabUnit
	{
		public Toggle togTab;
		public Lorrotix.UI.UIColorGroup colorGroup;
	}

	[SerializeField]
	private TabUnit tabGraph;
	[SerializeField]
	private TabUnit tabStorage;
	[SerializeField]
	private TabUnit tabInven;

	public Action<LineupUI.SubTab> onTabChange;

	public override void Init()
	{
		base.Init();

		// Drops any earlier subscriber, so onTabChange has to be set again after each Init.
		this.onTabChange = null;

		if (null != tabGraph && null != tabGraph.togTab)
		{
			tabGraph.togTab.onValueChanged.RemoveAllListeners();
			tabGraph.togTab.onValueChanged.AddListener(OnGraphTab);
		}

		if (null != tabStorage && null != tabStorage.togTab)
		{
			tabStorage.togTab.onValueChanged.RemoveAllListeners();
			tabStorage.togTab.onValueChanged.AddListener(OnStorageTab);
		}

		if (null != tabInven && null != tabInven.togTab)
		{
			tabInven.togTab.onValueChanged.RemoveAllListeners();
			tabInven.togTab.onValueChanged.AddListener(OnInventoryTab);
		}
	}

	public override void Clear()
	{
		base.Clear();
	}

	public void Apply(LineupUI.SetInfo setInfo)
	{
		if (null != tabGraph && null != tabGraph.togTab)
		{
			bool isOn = setInfo.isGraphTab;
			UIUtil.SetActive(tabGraph.togTab, isOn);
			// isOn is only set on visible toggles. Setting it fires the toggle's listener when the
			// value changes, so Apply can itself raise onTabChange.
			if (isOn)
				tabGraph.togTab.isOn = (LineupUI.SubTab.Graph == setInfo.subTab);
		}
		if (null != tabStorage && null != tabStorage.togTab)
		{
			bool isOn = setInfo.isStorageTab;
			UIUtil.SetActive(tabStorage.togTab, isOn);
			if (isOn)
				tabStorage.togTab.isOn = (LineupUI.SubTab.Storage == setInfo.subTab);
		}
		if (null != tabInven && null != tabInven.togTab)
		{
			bool isOn = setInfo.isInventoryTab;
			UIUtil.SetActive(tabInven.togTab, isOn);
			if (isOn)
				tabInven.togTab.isOn = (LineupUI.SubTab.Inventory == setInfo.subTab);
		}

		ApplyTab(setInfo.subTab);


	}

	private void ApplyTab (LineupUI.SubTab tab)
	{
		if (null != tabGraph && null != tabGraph.colorGroup)
			tabGraph.colorGroup.Set( (tab == LineupUI.SubTab.Graph) ? ColorUnit.State.Touched : ColorUnit.State.Normal );

		if (null != tabStorage && null != tabStorage.colorGroup)
			tabStorage.colorGroup.Set( (tab == LineupUI.SubTab.Storage) ? ColorUnit.State.Touched : ColorUnit.State.Normal );

		if (null != tabInven && null != tabInven.colorGroup)
			tabInven.colorGroup.Set( (tab == LineupUI.SubTab.Inventory) ? ColorUnit.State.Touched : ColorUnit.State.Normal );
	}

	/// <summary>
	/// bValue is false for the toggle being switched off; only the toggle being switched on
	/// recolors the tabs and notifies.
	/// </summary>
	private void OnTabChanged (LineupUI.SubTab currTab, bool bValue)
	{
		if (false == bValue)
			return;

		ApplyTab(currTab);

		if (null != onTabChange)
			onTabChange(currTab);
	}

	private void OnGraphTab (bool bValue)
	{
		OnTabChanged(LineupUI.SubTab.Graph, bValue);
	}

	private void OnStorageTab (bool bValue)
	{
		OnTabChanged(LineupUI.SubTab.Storage, bValue);
	}

	private void OnInventoryTab (bool bValue)
	{
		OnTabChanged(LineupUI.SubTab.Inventory, bValue);
	}
}
