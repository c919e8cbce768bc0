// Stands in for Unity's UI (UGUI): LayoutRebuilder, running the layout pass over a rect's subtree.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class LayoutRebuilder
	{
		static readonly List<RectTransform> s_Marked = new List<RectTransform>();

		public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
		{
			if (layoutRoot == null)
				return;
			CalculateInputs(layoutRoot);
			SetLayouts(layoutRoot, 0);
			SetLayouts(layoutRoot, 1);
		}

		public static void MarkLayoutForRebuild(RectTransform rect)
		{
			if (rect != null && !s_Marked.Contains(rect))
				s_Marked.Add(rect);
		}

		// Rebuilds every rect marked since the last canvas update.
		internal static void RebuildMarked()
		{
			RectTransform[] marked = s_Marked.ToArray();
			s_Marked.Clear();
			foreach (RectTransform rect in marked)
				if (rect != null)
					ForceRebuildLayoutImmediate(rect);
		}

		// Children first, so each group reads sizes its children already know.
		static void CalculateInputs(Transform rect)
		{
			if (!rect.gameObject.activeInHierarchy)
				return;
			for (int i = 0; i < rect.childCount; i++)
				CalculateInputs(rect.GetChild(i));
			foreach (LayoutGroup group in rect.GetComponents<LayoutGroup>())
			{
				if (!group.enabled)
					continue;
				group.CalculateLayoutInputHorizontal();
				group.CalculateLayoutInputVertical();
			}
		}

		// Parents first, so each child is placed inside its parent's final size.
		static void SetLayouts(Transform rect, int axis)
		{
			if (!rect.gameObject.activeInHierarchy)
				return;
			foreach (ContentSizeFitter fitter in rect.GetComponents<ContentSizeFitter>())
			{
				if (!fitter.enabled)
					continue;
				if (axis == 0)
					fitter.SetLayoutHorizontal();
				else
					fitter.SetLayoutVertical();
			}
			foreach (LayoutGroup group in rect.GetComponents<LayoutGroup>())
			{
				if (!group.enabled)
					continue;
				if (axis == 0)
					group.SetLayoutHorizontal();
				else
					group.SetLayoutVertical();
			}
			for (int i = 0; i < rect.childCount; i++)
				SetLayouts(rect.GetChild(i), axis);
		}
	}
}
