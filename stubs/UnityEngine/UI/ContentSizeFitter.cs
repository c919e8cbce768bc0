// Stands in for Unity's UI (UGUI): ContentSizeFitter, sizing its rect to its content.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>
	/// Unlike Unity's ContentSizeFitter, this class does not declare ILayoutSelfController and
	/// marks no layout for rebuild when enabled or when its rect or fit modes change.
	/// </summary>
	[RequireComponent(typeof(RectTransform))]
	public class ContentSizeFitter : UIBehaviour
	{
		public enum FitMode
		{
			Unconstrained,
			MinSize,
			PreferredSize
		}

		public FitMode horizontalFit { get; set; } = FitMode.Unconstrained;
		public FitMode verticalFit { get; set; } = FitMode.Unconstrained;

		void HandleSelfFittingAlongAxis(int axis)
		{
			FitMode fitting = axis == 0 ? horizontalFit : verticalFit;
			if (fitting == FitMode.Unconstrained)
				return;
			RectTransform rect = transform as RectTransform;
			float size = fitting == FitMode.MinSize
				? (axis == 0 ? LayoutUtility.GetMinWidth(rect) : LayoutUtility.GetMinHeight(rect))
				: (axis == 0 ? LayoutUtility.GetPreferredWidth(rect) : LayoutUtility.GetPreferredHeight(rect));
			Vector2 sizeDelta = rect.sizeDelta;
			sizeDelta[axis] = size - rect.rect.size[axis] + sizeDelta[axis];
			rect.sizeDelta = sizeDelta;
		}

		public virtual void SetLayoutHorizontal()
		{
			HandleSelfFittingAlongAxis(0);
		}

		public virtual void SetLayoutVertical()
		{
			HandleSelfFittingAlongAxis(1);
		}
	}
}
