// Stands in for Unity's UI (UGUI): Image, a Graphic showing a sprite.
namespace UnityEngine.UI
{
	public class Image : MaskableGraphic
	{
		public enum Type
		{
			Simple,
			Sliced,
			Tiled,
			Filled
		}

		public enum FillMethod
		{
			Horizontal,
			Vertical,
			Radial90,
			Radial180,
			Radial360
		}

		[SerializeField]
		Sprite m_Sprite;

		float m_FillAmount = 1f;

		public Sprite sprite
		{
			get { return m_Sprite; }
			set { m_Sprite = value; }
		}

		public Sprite overrideSprite { get; set; }

		/// <summary>
		/// Stored only: nothing in this stub draws, slices, tiles or fills according to these.
		/// </summary>
		public Type type { get; set; }
		public FillMethod fillMethod { get; set; }
		public bool preserveAspect { get; set; }

		public float fillAmount
		{
			get { return m_FillAmount; }
			set { m_FillAmount = Mathf.Clamp01(value); }
		}

		Sprite activeSprite
		{
			get { return overrideSprite != null ? overrideSprite : sprite; }
		}

		public override Texture mainTexture
		{
			get { return activeSprite == null ? null : activeSprite.texture; }
		}

		/// <summary>
		/// Unity divides the sprite's rect by pixelsPerUnit for this and for SetNativeSize; this
		/// stub uses the sprite's pixel size unscaled.
		/// </summary>
		public float preferredWidth
		{
			get { return activeSprite == null ? 0 : activeSprite.rect.width; }
		}

		public float preferredHeight
		{
			get { return activeSprite == null ? 0 : activeSprite.rect.height; }
		}

		public override void SetNativeSize()
		{
			if (activeSprite != null && rectTransform != null)
			{
				rectTransform.anchorMax = rectTransform.anchorMin;
				rectTransform.sizeDelta = new Vector2(preferredWidth, preferredHeight);
			}
		}
	}
}
