/*
 * Keeps broadcast messages in a first-in, first-out queue, and sets isUpdate to true only while
 * items are waiting, checking it again after every push, pop or clear. Initialize must run first,
 * because it creates the queue.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class BannerBase
{
	public int idx;
	public string rescName;

	public BannerBase(int idx, string rescName)
    {
		this.idx = idx;
		this.rescName = rescName;
	}
}

public class BroadCastBase
{
	public int broadcastType;
	public List<object> extraValues = new List<object>();
}

public class BroadCastManager : Singleton<BroadCastManager>
{
	Queue<BroadCastBase> queDatas;

	public bool isUpdate { get; private set; }

	public void Initialize()
	{
		queDatas = new Queue<BroadCastBase>();
	}

	public void Destroy()
	{
		queDatas.Clear();
		RefreshState();

		queDatas = null;
	}

	public void CleanUp()
	{
		queDatas.Clear();
		RefreshState();
	}

	public void RegLoad()
	{

	}

	public void Push(BroadCastBase data)
	{
		queDatas.Enqueue(data);

		RefreshState();
	}

	public BroadCastBase Pop()
	{
		// Dequeue throws on an empty queue, so callers should check isUpdate first.
		var retData = queDatas.Dequeue();

		RefreshState();

		return retData;
	}

	private void RefreshState()
    {
		this.isUpdate = queDatas.Count > 0;
	}
}
