/*
 * A loop-scroll item that shows the banner at its index. It looks the banner up in the banner
 * manager and loads its sprite from the Banner textures. The item hides itself when either the
 * banner or the sprite is missing.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuBannerItemUI 
	: Unit.UnitLoopScrollItem
{
	[SerializeField]
	private Image image_Banner = null;
	public int bannerIndex { get; private set; }
	public BannerManager bannerMgr { get { return Singleton<BannerManager>.Inst; } }

	public override void Apply(int index)
	{
		base.Apply(index);

		bannerIndex = index;
		var bannerBase = bannerMgr.Get(bannerIndex);
		if(null == bannerBase)
		{
			SetActive(false);
			return;
		}

		Sprite sprite = GetSpriteBanner(bannerBase.rescName);
		if(null == sprite)
		{
			SetActive(false);
			return;
		}
		if (null != image_Banner)
		{
			UIUtil.SetImage(image_Banner, sprite, true);
		}
	}

	private Sprite GetSpriteBanner(string rescName)
	{
		// A null or empty resource name skips the load and counts as a missing sprite.
		if (string.IsNullOrEmpty(rescName))
			return null;
		return Singleton<AssetManager>.Inst.LoadAssetRes<Sprite>(RESOURCE_TYPE.Texture, "Banner", rescName);
	}
}
