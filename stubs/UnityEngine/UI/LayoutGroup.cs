// Stands in for Unity's UI (UGUI): LayoutGroup, the base of the groups that place their children.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class LayoutGroup : UIBehaviour
	{
		[SerializeField]
		protected RectOffset m_Padding = new RectOffset();

		[SerializeField]
		protected TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;

		[NonSerialized]
		readonly List<RectTransform> m_RectChildren = new List<RectTransform>();

		// Totals of the last CalculateLayoutInput pass, along x (0) and y (1).
		readonly float[] m_TotalMin = new float[2];
		readonly float[] m_TotalPreferred = new float[2];

		public RectOffset padding
		{
			get { return m_Padding; }
			set { m_Padding = value; }
		}

		public TextAnchor childAlignment
		{
			get { return m_ChildAlignment; }
			set { m_ChildAlignment = value; }
		}

		protected RectTransform rectTransform
		{
			get { return transform as RectTransform; }
		}

		protected List<RectTransform> rectChildren
		{
			get { return m_RectChildren; }
		}

		public float minWidth { get { return m_TotalMin[0]; } }
		public float preferredWidth { get { return m_TotalPreferred[0]; } }
		public float minHeight { get { return m_TotalMin[1]; } }
		public float preferredHeight { get { return m_TotalPreferred[1]; } }

		// Gathers the active children that take part in the layout, in sibling order.
		public virtual void CalculateLayoutInputHorizontal()
		{
			m_RectChildren.Clear();
			for (int i = 0; i < transform.childCount; i++)
			{
				RectTransform child = transform.GetChild(i) as RectTransform;
				if (child == null || !child.gameObject.activeInHierarchy)
					continue;
				LayoutElement element = child.GetComponent<LayoutElement>();
				if (element != null && element.enabled && element.ignoreLayout)
					continue;
				m_RectChildren.Add(child);
			}
		}

		public abstract void CalculateLayoutInputVertical();
		public abstract void SetLayoutHorizontal();
		public abstract void SetLayoutVertical();

		protected void SetLayoutInputForAxis(float totalMin, float totalPreferred, int axis)
		{
			m_TotalMin[axis] = totalMin;
			m_TotalPreferred[axis] = Mathf.Max(totalMin, totalPreferred);
		}

		// Where a block of requiredSpace sits inside the padded rect along axis, by childAlignment.
		protected float GetStartOffset(int axis, float requiredSpaceWithoutPadding)
		{
			float requiredSpace = requiredSpaceWithoutPadding + (axis == 0 ? padding.horizontal : padding.vertical);
			float availableSpace = rectTransform.rect.size[axis];
			float surplusSpace = availableSpace - requiredSpace;
			return (axis == 0 ? padding.left : padding.top) + surplusSpace * GetAlignmentOnAxis(axis);
		}

		protected float GetAlignmentOnAxis(int axis)
		{
			if (axis == 0)
				return ((int)childAlignment % 3) * 0.5f;
			return ((int)childAlignment / 3) * 0.5f;
		}

		// Places child at pos from the parent's top (y) or left (x) edge with the given size.
		protected void SetChildAlongAxis(RectTransform rect, int axis, float pos, float size)
		{
			if (rect == null)
				return;
			Vector2 anchorMin = rect.anchorMin;
			Vector2 anchorMax = rect.anchorMax;
			anchorMin[axis] = anchorMax[axis] = axis == 0 ? 0 : 1;
			rect.anchorMin = anchorMin;
			rect.anchorMax = anchorMax;
			Vector2 sizeDelta = rect.sizeDelta;
			sizeDelta[axis] = size;
			rect.sizeDelta = sizeDelta;
			Vector2 anchoredPosition = rect.anchoredPosition;
			anchoredPosition[axis] = axis == 0 ? pos + size * rect.pivot[axis] : -pos - size * (1f - rect.pivot[axis]);
			rect.anchoredPosition = anchoredPosition;
		}

		protected void SetChildAlongAxis(RectTransform rect, int axis, float pos)
		{
			if (rect != null)
				SetChildAlongAxis(rect, axis, pos, rect.rect.size[axis]);
		}
	}
}
