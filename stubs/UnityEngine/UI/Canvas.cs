// Stands in for Unity's UI (UGUI): Canvas, the root that UI elements are drawn under.
using UnityEngine.UI;

namespace UnityEngine
{
	public enum RenderMode
	{
		ScreenSpaceOverlay,
		ScreenSpaceCamera,
		WorldSpace
	}

	public class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
		public Camera worldCamera { get; set; }
		public float scaleFactor { get; set; } = 1f;
		public bool overrideSorting { get; set; }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";

		// Runs the layout rebuilds that were marked since the last update.
		public static void ForceUpdateCanvases()
		{
			LayoutRebuilder.RebuildMarked();
		}
	}
}
