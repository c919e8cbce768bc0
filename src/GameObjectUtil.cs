using UnityEngine;

/// <summary>
/// Parenting helpers for made objects.
/// </summary>
public static class GameObjectUtil
{
	/// <summary>
	/// True when parent is child itself or one of its ancestors.
	/// </summary>
	public static bool IsParentObject(GameObject parent, GameObject child)
	{
		if (null == parent || null == child)
			return false;

		for (Transform t = child.transform; null != t; t = t.parent)
		{
			if (t == parent.transform)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Puts child under parent with a local identity transform.
	/// </summary>
	public static void AttachObject(GameObject parent, GameObject child)
	{
		if (null == parent || null == child)
			return;

		child.transform.SetParent(parent.transform, false);
		child.transform.localPosition = Vector3.zero;
		child.transform.localRotation = Quaternion.identity;
		child.transform.localScale = Vector3.one;
		child.layer = parent.layer;
	}

	/// <summary>
	/// As AttachObject, keeping the UI's own layout (anchors and size) under the new parent.
	/// </summary>
	public static void AttachObject_UGUI(GameObject parent, GameObject child)
	{
		if (null == parent || null == child)
			return;

		child.transform.SetParent(parent.transform, false);
		child.transform.localScale = Vector3.one;
		child.layer = parent.layer;
	}
}
