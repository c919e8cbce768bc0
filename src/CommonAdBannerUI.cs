/*
 * Banner UI that passes Init and Apply on to an optional rolling page component and sends shop
 * clicks to whatever handler is assigned to onClickShop.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Unit;

public class CommonAdBannerUI : UIBase
{
	#region Defines

	#endregion
	#region Variables
	/// <summary>
	/// Optional; while unassigned, Init and Apply do nothing.
	/// </summary>
	[SerializeField] private UnitRollingPageUI rollingPageUI = null;

	#endregion
	#region Events
	public Action onClickShop;

	#endregion

	#region Init / Release

	public override void Init()
	{
		if (null != rollingPageUI)
		{
			rollingPageUI.Init();
		}
	}

	public void Apply()
	{
		if (null != rollingPageUI)
		{
			rollingPageUI.Apply();
		}
	}

	#endregion

	#region Get / Is

	#endregion

	#region UI_Event
	public void OnClickShop()
	{
		onClickShop?.Invoke();
	}
	#endregion
}
