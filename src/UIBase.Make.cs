using System.Runtime.CompilerServices;
using UnityEngine;

public partial class UIBase
{
	/// <summary>
	/// MakeUI as the match screens call it, by name. makeCache keeps the UI across scenes; _norm
	/// sets it at its parent's origin with unit scale instead of keeping its own layout.
	/// _internal: the prefab is one of the app's own resources, as every prefab here is. Calls
	/// the other MakeUI also takes go to that one.
	/// </summary>
	[OverloadResolutionPriority(-1)]
	public static T MakeUI<T>(GameObject uiParent, UIResc uiResc, bool makeCache = false, bool setActive = true, bool _internal = true, bool _norm = false) where T : UIBase
	{
		T component = MakeUI<T>(uiParent, uiResc, setActive, false);
		if (null == component)
			return default(T);

		if (_norm)
			GameObjectUtil.AttachObject(uiParent, component.gameObject);
		if (makeCache)
			component.SetStatic(true);
		return component;
	}
}
