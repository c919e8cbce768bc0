// Stands in for Unity's UI (UGUI): Graphic, the base of every drawn UI element.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour
	{
		[SerializeField]
		protected Color m_Color = Color.white;

		protected Material m_Material;

		public virtual Color color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public bool raycastTarget { get; set; } = true;

		public virtual Material material
		{
			get { return m_Material; }
			set { m_Material = value; }
		}

		public virtual Texture mainTexture
		{
			get { return null; }
		}

		public RectTransform rectTransform
		{
			get { return transform as RectTransform; }
		}

		// The alpha the renderer draws with (Unity's CanvasRenderer alpha); a fade ends at once here.
		public float renderAlpha { get; private set; } = 1f;

		public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			renderAlpha = alpha;
		}

		public virtual void SetNativeSize()
		{
		}
	}
}
