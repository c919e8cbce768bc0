/*
 * Groups the card, graph and stamina views of one list row; Init and Clear are passed on to each
 * view that is assigned, with children cleared before base.Clear.
 */
using UnityEngine;
using UnityEngine.UI;

using Unit;

public class LineupManageListItemUI : UIBase
{
	[SerializeField] public LineupManageCardUI cardUI = null;
	[SerializeField] public LineupManageGraphItemUI graphUI = null;
	[SerializeField] public LineupManageStaminaItemUI staminaUI = null;

	public override void Init()
	{
		base.Init();

		if (null != cardUI) { cardUI.Init(); }
		if (null != graphUI) { graphUI.Init(); }
		if (null != staminaUI) { staminaUI.Init(); }
	}

	public override void Clear()
	{
		if(null != cardUI) { cardUI.Clear(); }
		if(null != graphUI) { graphUI.Clear(); }
		if (null != staminaUI) { staminaUI.Clear(); }
		base.Clear();
	}
}
