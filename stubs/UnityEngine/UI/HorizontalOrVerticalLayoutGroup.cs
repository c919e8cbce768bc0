// Stands in for Unity's UI (UGUI): the groups that place their children in one row or column.
namespace UnityEngine.UI
{
	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		[SerializeField]
		protected float m_Spacing;

		public float spacing
		{
			get { return m_Spacing; }
			set { m_Spacing = value; }
		}

		public bool childForceExpandWidth { get; set; } = true;
		public bool childForceExpandHeight { get; set; } = true;
		public bool childControlWidth { get; set; } = true;
		public bool childControlHeight { get; set; } = true;

		bool ControlsSize(int axis)
		{
			return axis == 0 ? childControlWidth : childControlHeight;
		}

		bool ForcesExpand(int axis)
		{
			return axis == 0 ? childForceExpandWidth : childForceExpandHeight;
		}

		float ChildSize(RectTransform child, int axis)
		{
			if (!ControlsSize(axis))
				return child.rect.size[axis];
			return axis == 0 ? LayoutUtility.GetPreferredWidth(child) : LayoutUtility.GetPreferredHeight(child);
		}

		/// <summary>
		/// Unity tracks separate minimum, preferred and flexible sizes; here the minimum equals the
		/// preferred size and no flexible size is reported.
		/// </summary>
		protected void CalcAlongAxis(int axis, bool isVertical)
		{
			float combinedPadding = axis == 0 ? padding.horizontal : padding.vertical;
			bool alongOtherAxis = isVertical ^ (axis == 1);
			float total = combinedPadding;
			for (int i = 0; i < rectChildren.Count; i++)
			{
				float size = ChildSize(rectChildren[i], axis);
				if (alongOtherAxis)
					total = Mathf.Max(size + combinedPadding, total);
				else
					total += size + (i > 0 ? spacing : 0);
			}
			SetLayoutInputForAxis(total, total, axis);
		}

		protected void SetChildrenAlongAxis(int axis, bool isVertical)
		{
			float size = rectTransform.rect.size[axis];
			bool alongOtherAxis = isVertical ^ (axis == 1);
			if (alongOtherAxis)
			{
				float innerSize = size - (axis == 0 ? padding.horizontal : padding.vertical);
				foreach (RectTransform child in rectChildren)
				{
					float childSize = ChildSize(child, axis);
					if (ControlsSize(axis) && ForcesExpand(axis))
						childSize = Mathf.Max(childSize, innerSize);
					float startOffset = GetStartOffset(axis, childSize);
					SetChildAlongAxis(child, axis, startOffset, childSize);
				}
				return;
			}
			float used = 0;
			foreach (RectTransform child in rectChildren)
				used += ChildSize(child, axis);
			used += spacing * Mathf.Max(0, rectChildren.Count - 1);
			float surplus = size - (axis == 0 ? padding.horizontal : padding.vertical) - used;
			// Unity shares the surplus by each child's flexible size; here every child gets an
			// equal share.
			float extra = ForcesExpand(axis) && surplus > 0 && rectChildren.Count > 0 ? surplus / rectChildren.Count : 0;
			float pos = extra > 0 ? (axis == 0 ? padding.left : padding.top) : GetStartOffset(axis, used);
			foreach (RectTransform child in rectChildren)
			{
				float childSize = ChildSize(child, axis);
				if (ControlsSize(axis))
				{
					SetChildAlongAxis(child, axis, pos, childSize + extra);
					pos += childSize + extra + spacing;
				}
				else
				{
					SetChildAlongAxis(child, axis, pos + extra * 0.5f, childSize);
					pos += childSize + extra + spacing;
				}
			}
		}
	}

	public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
	{
		public override void CalculateLayoutInputHorizontal()
		{
			base.CalculateLayoutInputHorizontal();
			CalcAlongAxis(0, false);
		}

		public override void CalculateLayoutInputVertical()
		{
			CalcAlongAxis(1, false);
		}

		public override void SetLayoutHorizontal()
		{
			SetChildrenAlongAxis(0, false);
		}

		public override void SetLayoutVertical()
		{
			SetChildrenAlongAxis(1, false);
		}
	}

	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
	{
		public override void CalculateLayoutInputHorizontal()
		{
			base.CalculateLayoutInputHorizontal();
			CalcAlongAxis(0, true);
		}

		public override void CalculateLayoutInputVertical()
		{
			CalcAlongAxis(1, true);
		}

		public override void SetLayoutHorizontal()
		{
			SetChildrenAlongAxis(0, true);
		}

		public override void SetLayoutVertical()
		{
			SetChildrenAlongAxis(1, true);
		}
	}
}
