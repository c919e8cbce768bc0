// Stands in for Unity's UI (UGUI): EventSystem, which holds the current selection.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public class EventSystem : UIBehaviour
	{
		public static EventSystem current { get; set; }

		public int pixelDragThreshold { get; set; } = 10;

		public GameObject currentSelectedGameObject { get; private set; }

		// The old selection hears OnDeselect and the new one OnSelect.
		public void SetSelectedGameObject(GameObject selected)
		{
			if (selected == currentSelectedGameObject)
				return;
			BaseEventData eventData = new BaseEventData(this);
			GameObject old = currentSelectedGameObject;
			currentSelectedGameObject = selected;
			if (old != null)
				foreach (IDeselectHandler handler in old.GetComponents<IDeselectHandler>())
					handler.OnDeselect(eventData);
			if (selected != null)
				foreach (ISelectHandler handler in selected.GetComponents<ISelectHandler>())
					handler.OnSelect(eventData);
		}

		// Nothing is drawn and no pointer is over the screen, so a raycast hits nothing; taps come through ScreenText.
		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
		{
			raycastResults.Clear();
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			if (current == null)
				current = this;
		}

		protected override void OnDisable()
		{
			if (current == this)
				current = null;
			base.OnDisable();
		}
	}
}
