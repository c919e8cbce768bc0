// Stands in for Unity's UI (UGUI): the event data handed to UI event handlers.
namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem)
		{
			currentInputModule = eventSystem == null ? null : eventSystem.GetComponent<BaseInputModule>();
		}

		public BaseInputModule currentInputModule { get; private set; }

		public bool used { get; private set; }

		public void Use()
		{
			used = true;
		}

		/// <summary>
		/// In Unity this reads and sets the event system's current selection; here it is a plain
		/// property that changes no selection.
		/// </summary>
		public GameObject selectedObject { get; set; }
	}

	public class PointerEventData : BaseEventData
	{
		public enum InputButton
		{
			Left = 0,
			Right = 1,
			Middle = 2
		}

		public PointerEventData(EventSystem eventSystem) : base(eventSystem)
		{
		}

		public InputButton button { get; set; }
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
		public Vector2 pressPosition { get; set; }
		public int clickCount { get; set; }
		public bool dragging { get; set; }
		public GameObject pointerPress { get; set; }
		public GameObject pointerDrag { get; set; }
	}
}
