using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public static partial class MainUI
{
	/// <summary>
	/// As the five-argument ActiveUI, for callers that name the flag isActive.
	/// </summary>
	public static T ActiveUI<T>(UI type, UIResc resc, int depth, bool isActive) where T : UIBase
	{
		return ActiveUI<T>(type, resc, depth, isActive, false);
	}

	/// <summary>
	/// True when the pointer is over go or one of its children.
	/// </summary>
	public static bool IsUIOn(GameObject go)
	{
		if (null == go || null == eventSystem)
			return false;

		PointerEventData pointer = new PointerEventData(eventSystem);
		pointer.position = Input.mousePosition;

		List<RaycastResult> results = new List<RaycastResult>();
		eventSystem.RaycastAll(pointer, results);
		for (int i = 0; i < results.Count; ++i)
		{
			if (GameObjectUtil.IsParentObject(go, results[i].gameObject))
				return true;
		}
		return false;
	}
}
