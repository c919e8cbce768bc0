using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One layer object per depth under the UI root, kept in ascending depth order so a higher depth
/// draws over a lower one.
/// </summary>
public class DepthManager : MonoBehaviour
{
	private GameObject root = null;
	private SortedDictionary<int, GameObject> layers = new SortedDictionary<int, GameObject>();

	public void Initialize(GameObject goRoot)
	{
		root = goRoot;
		layers.Clear();
	}

	public GameObject GetDepthObject(int depth)
	{
		GameObject layer;
		if (layers.TryGetValue(depth, out layer) && null != layer)
			return layer;

		layer = new GameObject(string.Format("Depth_{0}", depth), typeof(RectTransform));
		GameObjectUtil.AttachObject_UGUI(root, layer);
		layers[depth] = layer;

		// Sibling order follows depth.
		int index = 0;
		foreach (KeyValuePair<int, GameObject> pair in layers)
		{
			if (null != pair.Value)
				pair.Value.transform.SetSiblingIndex(index++);
		}
		return layer;
	}
}
