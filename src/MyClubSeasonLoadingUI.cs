using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The season loading panel: how far the season has loaded.
/// </summary>
public class MyClubSeasonLoadingUI : UIBase
{
	[SerializeField] private Slider	slider_Load;
	[SerializeField] private Text	text_Load;

	public void Apply(MyClub.SeasonLoadState loadState)
	{
		int step = Mathf.Min((int)loadState, (int)MyClub.SeasonLoadState.Complete);
		UIUtil.SetSlider(slider_Load, step, 0, (int)MyClub.SeasonLoadState.Complete);
		UIUtil.SetText(text_Load, string.Format("{0}%", step * 100 / (int)MyClub.SeasonLoadState.Complete));
	}
}
