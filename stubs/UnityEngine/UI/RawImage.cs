// Stands in for Unity's UI (UGUI): RawImage, a Graphic showing a texture.
namespace UnityEngine.UI
{
	public class RawImage : MaskableGraphic
	{
		[SerializeField]
		Texture m_Texture;

		public Texture texture
		{
			get { return m_Texture; }
			// Unity also marks the graphic for redraw; this only stores it.
			set { m_Texture = value; }
		}

		public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);

		public override Texture mainTexture
		{
			get { return m_Texture; }
		}

		public override void SetNativeSize()
		{
			if (m_Texture != null && rectTransform != null)
			{
				rectTransform.anchorMax = rectTransform.anchorMin;
				rectTransform.sizeDelta = new Vector2(m_Texture.width * uvRect.width, m_Texture.height * uvRect.height);
			}
		}
	}
}
