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
	/// As the five-argument ActiveUI; toTop draws the UI above the others of its layer, isClose
	/// makes it without showing it.
	/// </summary>
	public static T ActiveUI<T>(UI type, UIResc resc, int depth, bool toTop, bool isClose, bool newUIRoot = false) where T : UIBase
	{
		if (null == UIManager.uiMainMgr)
			Initialize();

		T ui = UIManager.uiMainMgr.Active<T>(depth, (int)type, resc);
		if (null != ui)
		{
			ui.SetActive(false == isClose);
			ui.SetStatic(newUIRoot);
			if (toTop)
				ui.transform.SetAsLastSibling();
		}
		return ui;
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
