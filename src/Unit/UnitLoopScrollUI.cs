/*
 * Builds a looping, snapping carousel of UnitLoopScrollItem entries and reports which item sits in
 * the centre. Apply either creates `count` items through unitScroll or adopts the items already
 * under the loop scroll's content. It then initialises the loop scroll, rebinds its drag and snap
 * listeners, and raises both item events for the start page, so it must run before paging or
 * Update are relied on. The snap's page numbers are child positions, and GetCenterIndex turns each
 * one into the item's own scrollIndex before onChangingItem and onChangeItem are raised. Update
 * advances one screen every animationTime seconds unless a drag is in progress.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

namespace Unit
{
	public class UnitLoopScrollUI : UIBase
	{
		[Serializable]
		public class OnChangeItem : UnityEvent<int> { }

		[SerializeField]
		private UnitScrollRectUI unitScroll;
		[SerializeField]
		private LoopScrollRect uiLoopScroll;
		[SerializeField]
		private ScrollSnap uiSnap;

		private bool mInit = false;
		public GameObject centerObject { get; private set; }

		public OnChangeItem onChangingItem = new OnChangeItem();
		public OnChangeItem onChangeItem = new OnChangeItem();
		private bool isStop = false;
		[SerializeField]
		private bool isAnimation = true;
		[SerializeField]
		private float animationTime = 2f;
		private float deltaTime = 0f;

		/// <summary>
		/// Returns the items in creation order. In the loop-scroll branch `count` is not used, and
		/// the list holds only children that carry a UnitLoopScrollItem.
		/// </summary>
		public List<UnitLoopScrollItem> Apply(int count, bool isLockScroll = false)
		{
			deltaTime = 0f;

			List<UnitLoopScrollItem> itemList = new List<UnitLoopScrollItem>();
			if (null != unitScroll)
			{
				if (!mInit)
				{
					// unitScroll.Init runs only on the first Apply, because mInit is set once
					// Apply finishes.
					unitScroll.Init();
				}
				unitScroll.RemoveAll();
				unitScroll.SetEnable(true);
				for (int i = 0; i < count; i++)
				{
					UnitLoopScrollItem item = unitScroll.AddItem<UnitLoopScrollItem>();
					itemList.Add(item);
					if (null != item)
					{
						item.Apply(i);
					}
				}
				// With zero or one item, scrolling and snap dragging are turned off, because there
				// is nothing to page to.
				if (count <= 1)
				{
					unitScroll.SetEnable(false);
					uiSnap.isDragBlocking = true;
				}
				else
				{
					uiSnap.isDragBlocking = false;
				}
			}
			else if (null != uiLoopScroll)
			{
				for (int i = 0; i < uiLoopScroll.content.childCount; i++)
				{
					Transform tr = uiLoopScroll.content.GetChild(i);
					if (null == tr)
					{
						// A missing child aborts the whole call and returns null, so items
						// collected so far are dropped.
						return null;
					}
					UnitLoopScrollItem item = tr.GetComponent<UnitLoopScrollItem>();
					if (null == item)
					{
						continue;
					}
					itemList.Add(item);
					item.Apply(i);
				}
			}

			if (null != uiLoopScroll)
			{
				uiLoopScroll.Initialize();
				uiLoopScroll.onDragBegin.RemoveAllListeners();
				uiLoopScroll.onDragBegin.AddListener(OnBeginDrag);
				uiLoopScroll.onDragEnd.AddListener(OnEndDrag);
				uiLoopScroll.blockDrag = isLockScroll;
				uiLoopScroll.UpdateItem();
			}

			int center = 0;
			if (null != uiSnap)
			{
				uiSnap.onChangedPage.RemoveAllListeners();
				uiSnap.onChangedPage.AddListener(OnChangedPage);
				uiSnap.onChangingPage.RemoveAllListeners();
				uiSnap.onChangingPage.AddListener(OnChangeingPage);
				// The start page's child gives the initial centre. A negative result is clamped to
				// 0 so both events below still fire with an index.
				center = GetCenterIndex(uiSnap.startPage);
				if (center < 0)
				{
					center = 0;
				}
				uiSnap.ResetPage();
				uiLoopScroll.content.anchoredPosition = new Vector2(0f, 0f);
			}

			mInit = true;

			onChangingItem.Invoke(center);
			onChangeItem.Invoke(center);

			return itemList;
		}

		public void SetAnimation(bool bAni)
		{
			isAnimation = bAni;
		}

		/// <summary>
		/// Replaces the content's children with clones of the given items. Destroy is deferred to
		/// the end of the frame, so the old items are deactivated first to hide them at once. The
		/// forced canvas update lets layout see the new children in this frame.
		/// </summary>
		public void SetupItem(List<UnitLoopScrollItem> items)
		{
			UnitLoopScrollItem[] children = uiLoopScroll.content.GetComponentsInChildren<UnitLoopScrollItem>();
			foreach (UnitLoopScrollItem item in children)
			{
				item.gameObject.SetActive(false);
				GameObject.Destroy(item.gameObject);
			}

			for (int i = 0; i < items.Count; i++)
			{
				UnitLoopScrollItem item = GameObject.Instantiate(items[i], uiLoopScroll.content);
			}

			uiLoopScroll.content.anchoredPosition = new Vector2(0f, 0f);
			Canvas.ForceUpdateCanvases();
		}

		public void ChangePage(int page)
		{
			uiSnap.ChangePage(page);
		}

		public void ResetPage()
		{
			uiSnap.ResetPage();
		}

		/// <summary>
		/// Does nothing with zero or one child.
		/// </summary>
		private void NextScreen()
		{
			if (uiLoopScroll.content.childCount <= 1)
			{
				return;
			}

			//스냅 오프셋 ui 루프의 마지막 오브젝트 사이에서 지속 진행하면 마지막으로 갱신되는 부분이 어그러짐 
			//마지막 부분에서는 루프를 ui에 갱신 후 진행 하도록 
			if (uiLoopScroll.IsLastItem())
			{
				uiLoopScroll.ForceUpdateNextItem();
			}

			uiSnap.NextScreen();

			return;
		}

		/// <summary>
		/// Maps a content child position to that item's scrollIndex and records the child as
		/// centerObject. It returns -1 when the position is out of range or the child has no item.
		/// For example, page 2 with five children returns child 2's scrollIndex.
		/// </summary>
		private int GetCenterIndex(int page)
		{
			if (page >= uiLoopScroll.content.childCount)
			{
				return -1;
			}
			centerObject = (null != uiLoopScroll) ? uiLoopScroll.content.GetChild(page).gameObject : null;
			if (null == centerObject)
			{
				return -1;
			}

			UnitLoopScrollItem item = centerObject.GetComponent<UnitLoopScrollItem>();
			if (null == item)
			{
				return -1;
			}
			return item.scrollIndex;
		}

		private void OnChangeingPage(int page)
		{
			int center = GetCenterIndex(page);
			if (center < 0)
			{
				return;
			}

			onChangingItem.Invoke(center);
		}

		private void OnChangedPage(int page)
		{
			int center = GetCenterIndex(page);
			if (center < 0)
			{
				return;
			}

			onChangeItem.Invoke(center);
		}

		/// <summary>
		/// Dragging pauses auto-advance and restarts its timer, so the next step comes a full
		/// animationTime after release.
		/// </summary>
		private void OnBeginDrag()
		{
			isStop = true;
			deltaTime = 0f;
		}

		private void OnEndDrag()
		{
			isStop = false;
			deltaTime = 0f;
		}

		public void Update()
		{
			if (false == isActive)
			{
				NextScreen();
				return;
			}

			// For example, with animationTime 2, the screen advances about every two seconds of
			// accumulated frame time.
			if (true == isAnimation && false == isStop)
			{
				deltaTime += Time.deltaTime;
				if (deltaTime >= animationTime)
				{
					deltaTime = 0f;
					NextScreen();
				}
			}
		}
	}
}
