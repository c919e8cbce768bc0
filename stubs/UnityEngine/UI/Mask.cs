// Stands in for Unity's UI (UGUI): Mask and RectMask2D, clipping their children (nothing is drawn here).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class Mask : UIBehaviour
	{
		public bool showMaskGraphic { get; set; } = true;
	}

	public class RectMask2D : UIBehaviour
	{
	}
}
