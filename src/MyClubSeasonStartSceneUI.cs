/*
 * Lets the player step a level between 1 and the highest opened level, and hands the pick to
 * onStart. Apply may run again with a new maximum; the pick is kept but clamped into it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The season start screen: the level to enter, stepped between 1 and the highest opened level.
/// </summary>
public class MyClubSeasonStartSceneUI : UIBase
{
	[SerializeField] private Text	text_Level;
	[SerializeField] private Button	button_Start;

	public Action<int> onStart;

	private int maxLevel = 1;
	private int curLevel = 1;

	public void Apply(int maxLevel)
	{
		// A maximum below 1 counts as 1, so the range is never empty. A pick of 5 under a new
		// maximum of 3 becomes 3.
		this.maxLevel = Mathf.Max(1, maxLevel);
		curLevel = Mathf.Clamp(curLevel, 1, this.maxLevel);
		Refresh();
	}

	private void Refresh()
	{
		UIUtil.SetText(text_Level, curLevel.ToString());
		UIUtil.SetButtonEnabled(button_Start, true);
	}

	public void OnClickPrev()
	{
		curLevel = Mathf.Max(1, curLevel - 1);
		Refresh();
	}

	public void OnClickNext()
	{
		curLevel = Mathf.Min(maxLevel, curLevel + 1);
		Refresh();
	}

	public void OnClickStart()
	{
		if (null != onStart)
			onStart(curLevel);
	}
}
