using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The season's quick play: how many of the games to run are done.
/// </summary>
public class MyClubSeasonMatchQuickSceneUI : UIBase
{
	[SerializeField] private Slider	slider_Count;
	[SerializeField] private Text	text_Count;

	public void Apply(int curCount, int maxCount)
	{
		UIUtil.SetSlider(slider_Count, curCount, 0, maxCount);
		UIUtil.SetText(text_Count, string.Format("{0}/{1}", curCount, maxCount));
	}
}
