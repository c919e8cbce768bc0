// Stands in for Unity's UI (UGUI): LayoutUtility, reading the sizes a rect asks of its layout.
namespace UnityEngine.UI
{
	public static class LayoutUtility
	{
		// The largest size the rect's layout components give along axis; a LayoutElement value wins when set.
		static float GetLayoutProperty(RectTransform rect, int axis, bool preferred)
		{
			if (rect == null)
				return 0;
			LayoutElement element = rect.GetComponent<LayoutElement>();
			if (element != null && element.enabled)
			{
				float value = axis == 0 ? (preferred ? element.preferredWidth : element.minWidth) : (preferred ? element.preferredHeight : element.minHeight);
				if (value >= 0)
					return value;
			}
			float size = 0;
			LayoutGroup group = rect.GetComponent<LayoutGroup>();
			if (group != null && group.enabled)
			{
				// Unity's LayoutUtility reads the group's last computed sizes; this stub makes the
				// group compute them first, on both axes.
				group.CalculateLayoutInputHorizontal();
				group.CalculateLayoutInputVertical();
				size = Mathf.Max(size, axis == 0 ? (preferred ? group.preferredWidth : group.minWidth) : (preferred ? group.preferredHeight : group.minHeight));
			}
			if (!preferred)
				return size;
			Text text = rect.GetComponent<Text>();
			if (text != null && text.enabled)
				size = Mathf.Max(size, axis == 0 ? text.preferredWidth : text.preferredHeight);
			Image image = rect.GetComponent<Image>();
			if (image != null && image.enabled)
				size = Mathf.Max(size, axis == 0 ? image.preferredWidth : image.preferredHeight);
			return size;
		}

		public static float GetMinWidth(RectTransform rect)
		{
			return GetLayoutProperty(rect, 0, false);
		}

		public static float GetMinHeight(RectTransform rect)
		{
			return GetLayoutProperty(rect, 1, false);
		}

		public static float GetPreferredWidth(RectTransform rect)
		{
			return Mathf.Max(GetMinWidth(rect), GetLayoutProperty(rect, 0, true));
		}

		public static float GetPreferredHeight(RectTransform rect)
		{
			return Mathf.Max(GetMinHeight(rect), GetLayoutProperty(rect, 1, true));
		}
	}
}
