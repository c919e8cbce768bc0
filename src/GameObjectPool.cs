using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses copies of one prefab: AddChild hands out a free copy under a parent, Delete and Remove
/// take copies back (hidden, under the pool's own object). The pool grows by addCount when empty.
/// </summary>
public class GameObjectPool : MonoBehaviour
{
	[SerializeField] private GameObject prefab = null;
	[SerializeField] private int initCount = 1;
	[SerializeField] private int addCount = 1;

	private List<GameObject> frees = new List<GameObject>();
	private List<GameObject> uses = new List<GameObject>();

	public static GameObjectPool MakeComponent(GameObject owner, GameObject prefab, int initCount, int addCount)
	{
		GameObjectPool pool = owner.AddComponent<GameObjectPool>();
		pool.prefab = prefab;
		pool.initCount = initCount;
		pool.addCount = addCount;
		return pool;
	}

	/// <summary>
	/// Makes the first initCount copies when the pool has none yet; copies in use stay where they
	/// are (UnitPoolUI calls this before its first AddChild).
	/// </summary>
	public void Init()
	{
		if (0 == frees.Count && 0 == uses.Count)
			Make(initCount);
	}

	public GameObject AddChild(GameObject parent)
	{
		if (0 == frees.Count)
			Make(Mathf.Max(1, addCount));
		if (0 == frees.Count)
			return null;

		GameObject go = frees[frees.Count - 1];
		frees.RemoveAt(frees.Count - 1);
		uses.Add(go);

		GameObjectUtil.AttachObject_UGUI(parent, go);
		go.transform.SetAsLastSibling();
		go.SetActive(true);
		return go;
	}

	/// <summary>
	/// A copy whose prefab lacks T is made from T's own prefab; failing that it gets T added, as
	/// UIBase.MakeUI does with _addComponent.
	/// </summary>
	public T AddChild<T>(GameObject parent) where T : Component
	{
		if (null != prefab && null == prefab.GetComponent<T>())
		{
			T own = Resources.Load<T>(new UIResc().Named(typeof(T)).fullPath);
			if (null != own)
			{
				prefab = own.gameObject;
				foreach (GameObject free in frees)
					Destroy(free);
				frees.Clear();
			}
		}

		GameObject go = AddChild(parent);
		if (null == go)
			return null;

		T component = go.GetComponent<T>();
		if (null == component)
			component = go.AddComponent<T>();
		return component;
	}

	public void Delete(GameObject go)
	{
		if (null == go || false == uses.Remove(go))
			return;

		go.SetActive(false);
		GameObjectUtil.AttachObject_UGUI(gameObject, go);
		frees.Add(go);
	}

	/// <summary>
	/// Takes back every copy in use under parent.
	/// </summary>
	public void Remove(GameObject parent)
	{
		for (int i = uses.Count - 1; 0 <= i; --i)
		{
			if (null != uses[i] && GameObjectUtil.IsParentObject(parent, uses[i]))
				Delete(uses[i]);
		}
	}

	private void Make(int count)
	{
		if (null == prefab)
			return;

		for (int i = 0; i < count; ++i)
		{
			GameObject go = Instantiate(prefab, transform, false);
			go.SetActive(false);
			frees.Add(go);
		}
	}
}
