using System.Collections.Generic;

/// <summary>
/// Event banners shown over a page: Set names the pages, ShowBanner opens the banners registered
/// for them in BannerManager.
/// </summary>
public static class BannerSystem
{
	static List<string> pages = new List<string>();

	public static void Set(string[] pageNames)
	{
		pages.Clear();
		pages.AddRange(pageNames);
	}

	/// <summary>
	/// Fills the shown banner UI with BannerManager's banners when a page is set and there are any.
	/// </summary>
	public static void ShowBanner()
	{
		if (0 == pages.Count || 0 == Singleton<BannerManager>.Inst.Count)
			return;

		MainMenuBannerUI bannerUI = UnityEngine.Object.FindObjectOfType<MainMenuBannerUI>();
		if (null != bannerUI)
			bannerUI.Apply();
	}
}
