/*
 * Shows the lineup-average graph panel with its graph type dropdown. Init hooks the dropdown.
 * Apply draws the average bar, rebuilds the five dropdown entries for batters or pitchers, and
 * colours the graph line by main tab. Dropdown changes are only forwarded as a GraphType through
 * onDropdownChanged; the panel does not redraw itself.
 */
using System.Collections.Generic;

using UnityEngine;

using LineupUI;
using Manage;

public class LineupManageGraphUI : UIBase
{
	[SerializeField] GameObject goGraphLine = null;
	[SerializeField] LineupManageGraphItemUI graphItem = null;

	[SerializeField] DropdownEx dropdownType = null;

	public System.Action<GraphType> onDropdownChanged;

	[SerializeField] ColorSetter colorSetter_Graph;

	public override void Init()
	{
		base.Init();

		if(null != dropdownType)
		{
			// Clearing the listeners first keeps repeated Init calls from registering the handler
			// more than once.
			dropdownType.onValueChanged.RemoveAllListeners();
			dropdownType.onValueChanged.AddListener(OnDropdownChanged);
		}
	}

	public override void SetActive(bool value)
	{
		base.SetActive(value);
		UIUtil.SetActive(goGraphLine, value);
		UIUtil.SetActive(graphItem, value);
		UIUtil.SetActive(dropdownType, value);
	}

	public void Apply(SetInfo setInfo)
	{
		if (setInfo == null) { return; }

		RefreshGraph(setInfo);
		ApplyDropdown(setInfo);
		SetLineColor(setInfo);
	}

	public void RefreshGraph(SetInfo setInfo)
	{
		var allLineups = setInfo.mainLineups;

		bool isBatter = setInfo.isBatter;
		int avg = setInfo.GetGraphAverage(allLineups, isBatter);

		// The average is passed as both current and average, so the bar sits exactly at average
		// and gets the equal colour.
		if (null != graphItem) { graphItem.Apply(avg, avg, setInfo.isBatter, setInfo.isGraph); }
	}

	void ApplyDropdown(SetInfo setInfo)
	{
		if (dropdownType == null) { return; }

		dropdownType.ClearOptions();

		List<string> optionDatas = new List<string>();

		// The dropdown index is cast straight to GraphType here and in OnDropdownChanged, so
		// entries 0–4 must match the enum values.
		for (int i = 0; i < 5; ++i)
		{
			optionDatas.Add(GetGraphTypeName((GraphType)i, setInfo.isBatter));
		}
		dropdownType.AddOptions(optionDatas);
		dropdownType.value = (int)setInfo.graphType;
	}

	string GetGraphTypeName(GraphType graphType, bool bBatter)
	{
		switch (graphType)
		{
			case GraphType.Overall: return Utility.GetString(990119);
			case GraphType.Stat_1: return Utility.GetString((bBatter) ? 900000 : 900006);
			case GraphType.Stat_2: return Utility.GetString((bBatter) ? 900001 : 900007);
			case GraphType.Stat_3: return Utility.GetString((bBatter) ? 900002 : 900008);
			case GraphType.Stat_4: return Utility.GetString((bBatter) ? 900003 : 900009);
		}

		// Fallback text for any value outside the five handled types.
		return "-";
	}

	void SetLineColor(SetInfo setInfo)
	{
		if (null == colorSetter_Graph) { return; }

		// Any other tab leaves the current colour unchanged.
		switch (setInfo.mainTab)
		{
			case MainTab.Batter:
				colorSetter_Graph.SetColor(ColorSetter.State.Custom0);
				break;
			case MainTab.Pitcher:
				colorSetter_Graph.SetColor(ColorSetter.State.Custom1);
				break;
		}
	}

	public void OnDropdownChanged(int index)
	{
		if (null != onDropdownChanged) { onDropdownChanged((GraphType)index); }
	}
}
