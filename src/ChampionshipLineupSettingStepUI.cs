/*
 * Step indicator: IsOn(index) turns on the toggle and group of the step at index and turns off
 * every other step, so an index outside the array turns all of them off.
 */
using System;
using Unit;
using Lorrotix.UI;
using UnityEngine;
using UnityEngine.UI;

public class ChampionshipLineupSettingStepUI : UIBase
{
	[Serializable]
	public class StepItem
	{
		public Toggle toggle_Object;
		public GameObject go_GroupObject;

		public void IsOn(bool isOn)
		{
			if (null != toggle_Object)
			{
				toggle_Object.isOn = isOn;
			}

			UIUtil.SetActive(go_GroupObject, isOn);
		}
	}

	[SerializeField]
	private StepItem[] ui_Steps;

	public void IsOn(int index)
	{
		if (null == ui_Steps) return;

		for (int i = 0;i < ui_Steps.Length; ++i)
		{
			ui_Steps[i].IsOn(i == index);
		}
	}
}
