// Stands in for Unity's UI (UGUI): RaycastResult, one object hit by a UI raycast.
namespace UnityEngine.EventSystems
{
	public struct RaycastResult
	{
		public GameObject gameObject { get; set; }
	}
}
