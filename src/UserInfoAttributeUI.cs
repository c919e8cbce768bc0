/*
 * Sets up the upper info panel, filling string slots 0, 1 and 3 with fixed string IDs and turning
 * on the first toggle when one is assigned.
 */
using UnityEngine;

public class UserInfoAttributeUI : UIBase
{
	#region UI_UPPER_INFO
	[SerializeField] Unit.UnitStringUI unitStringUI;
	[SerializeField] ToggleEx[] toggles;
	#endregion // UI_UPPER_INFO

	public override void Init()
	{
		base.Init();

		Unit.UnitStringUI.Set(unitStringUI, 0, 929131);
		Unit.UnitStringUI.Set(unitStringUI, 1, 929122);
		Unit.UnitStringUI.Set(unitStringUI, 3, 929293);

		if (toggles != null && 0 < toggles.Length && null != toggles[0])
			toggles[0].isOn = true;
	}
}
