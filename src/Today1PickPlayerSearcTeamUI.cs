/*
 * Shows a list of named entries as a snapping scroll and reports the ID of the entry that sits in
 * the selection slot. Apply picks a mode by count: more than three entries go to a looping scroll
 * filled with two back-to-back copies of the list, and fewer go to a bounded vertical snap list
 * built in reverse order. In both modes detailItemUIList is indexed by scroll slot. Page events
 * from either scroll are mapped back to a list position, sent through onPageChanged and passed to
 * SetDetailItemColor to move the highlight.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI.Extensions;
using Unit;
using Lorrotix.UI;
using ColorUnit = Lorrotix.UI.ColorUnit;
using System;

/// <summary>
/// One row of the team scroll; it keeps the entry's ID cast to int and shows the name greyed out
/// until the parent highlights it.
/// </summary>
public class Today1PickPlayerSearcTeamItemUI : UnitLoopScrollItem
{
	[SerializeField] UnityEngine.UI.Text text_Name = null;

	public int index
	{
		get;
		private set;
	}

	public int ID
	{
		get;
		private set;
	}

	public void Apply(Auction.Search.DetailItem detailItem)
	{
		ID = (int)detailItem.ID;
		UIUtil.SetText(text_Name, detailItem.name);

		// Every newly applied row starts unhighlighted; the parent turns on only the selected row.
		ApplyColor(false);
	}

	public void ApplyColor(bool enabled)
	{
		var color = enabled ? ColorSetter.State.Normal : ColorSetter.State.Disabled;
		ColorSetterUtil.SetColorSetter(text_Name, color);
	}
}

public class Today1PickPlayerSearcTeamUI : UIBase
{
	public enum ScrollType
	{
		Limit,
		Infinite
	}

	/// <summary>
	/// In the looping scroll the selected entry sits one slot after the snap page; in the bounded
	/// list the last slot (count minus this offset) holds entry 0.
	/// </summary>
	const int SCROLL_SELECT_OFFSET = 1;
	/// <summary>
	/// Entry counts above this value switch Apply to the looping scroll.
	/// </summary>
	const int LIMITED_MAX_ITEM_COUNT = 3;
	/// <summary>
	/// Number of back-to-back copies of the entry list placed in the looping scroll.
	/// </summary>
	const int INFINITE_MULTIFLY_COUNT = 2;

	[Header("Infinite")]
	[SerializeField] GameObject infiniteScrollGroup = null;
	[SerializeField] ScrollSnap infiniteScrollSnap = null;
	[SerializeField] LoopScrollRect infiniteScrollRect = null;
	[SerializeField] UnitLoopScrollUI infiniteLoopScrollUI = null;

	[Header("Limited")]
	[SerializeField] GameObject limitedScrollGroup = null;
	[SerializeField] VerticalScrollSnap limitedScrollSnap = null;
	[SerializeField] UnityEngine.UI.ScrollRect limitedScrollRect = null;
    [SerializeField] UnitScrollRectUI limitedScrollRectUI = null;

	ScrollType scrollType = ScrollType.Limit;
	/// <summary>
	/// Row views indexed by scroll slot: in looping mode slot i shows entry i modulo itemCount, and
	/// in bounded mode it shows entry itemCount - 1 - i. Entries can be null when a created item is
	/// not a team row.
	/// </summary>
	List<Today1PickPlayerSearcTeamItemUI> detailItemUIList;
	/// <summary>
	/// The highlighted row, kept so the next highlight can switch it off; it is not cleared when
	/// the list is rebuilt.
	/// </summary>
	Today1PickPlayerSearcTeamItemUI prevDetailItemUI = null;

	/// <summary>
	/// Last page index seen from the looping scroll; it starts at -1 so the first event is never
	/// dropped as a repeat.
	/// </summary>
	int topIndex = -1;

	Auction.Search.DetailListSetInfo setInfo;
	int itemCount = 0;

	public Action<long> onPageChangeEnd;
	public Action<long> onPageChanged;

	public int infiniteItemCount
	{
		get
		{
			// With 5 entries this gives 10 slots.
			return itemCount * INFINITE_MULTIFLY_COUNT;
		}
	}

	public override void Init()
	{
		base.Init();
	}

	public void OnStartFromScrollSnap()
	{
		// Page itemCount - 1 puts slot itemCount, the first row of the second copy, into the
		// selection slot, and that row shows entry 0.
		infiniteScrollSnap.ChangePage(itemCount - SCROLL_SELECT_OFFSET);
	}

	public void Apply(Auction.Search.DetailListSetInfo setInfo)
	{
		this.setInfo = setInfo;
		itemCount = setInfo.lstItems.Count;

		if (itemCount > LIMITED_MAX_ITEM_COUNT)
			ApplyForInfinite();
		else
			ApplyForLimit();
	}

	void ApplyForInfinite()
	{
		detailItemUIList = new List<Today1PickPlayerSearcTeamItemUI>();
		detailItemUIList.Clear();

		infiniteScrollSnap.onStart = OnStartFromScrollSnap;
		limitedScrollRectUI.ScrollRectObject = infiniteScrollRect;

		UIUtil.SetActive(limitedScrollGroup, false);

		if (null != infiniteLoopScrollUI)
		{
			// The listener is replaced rather than added, so repeated Apply calls leave one
			// handler.
			infiniteLoopScrollUI.onChangingItem.RemoveAllListeners();
			infiniteLoopScrollUI.onChangingItem.AddListener(OnPageChangedInInfiniteScroll);
		}

		// 무한 스크롤 초기화
		if (null != infiniteLoopScrollUI)
		{
			// Both copies are requested at once. Copy i fills slots i*itemCount up to i*itemCount
			// + itemCount - 1, so with 5 entries slot 7 shows entry 2.
			List<UnitLoopScrollItem> list = infiniteLoopScrollUI.Apply(infiniteItemCount, false);

			for (int i = 0; i < INFINITE_MULTIFLY_COUNT; i++)
			{
				for (int user = 0; user < itemCount; user++)
				{
					UnitLoopScrollItem item = list[i * itemCount + user];
					item.Apply(i * itemCount + user);

					Today1PickPlayerSearcTeamItemUI teamItem = item as Today1PickPlayerSearcTeamItemUI;
					detailItemUIList.Add(teamItem);

					if (null != teamItem)
					{
						teamItem.Apply(setInfo.lstItems[user]);
					}
				}
			}
		}

		infiniteScrollSnap.ChangePage(itemCount - SCROLL_SELECT_OFFSET);

		// Matches the page set above: page itemCount - 1 plus the offset highlights slot
		// itemCount.
		SetDetailItemColor(itemCount);
	}

	void ApplyForLimit()
	{
		// 이미 생성된 상태면 선택 색상만 갱신
		if (null != limitedScrollSnap
			&& null != detailItemUIList
			&& detailItemUIList.Count > 0
			&& limitedScrollSnap.CurrentPage == (itemCount - SCROLL_SELECT_OFFSET))
		{
			// The rebuild is skipped when rows already exist and the snap rests on the last page;
			// only the highlight is refreshed.
			SetDetailItemColor(itemCount - SCROLL_SELECT_OFFSET);
			return;
		}
		
		detailItemUIList = new List<Today1PickPlayerSearcTeamItemUI>();
		detailItemUIList.Clear();

		limitedScrollRectUI.ScrollRectObject = limitedScrollRect;

		if (null != limitedScrollRectUI)
		{
			// Existing rows are removed from the row container and the snap's child objects are
			// destroyed before the new rows are made.
			limitedScrollRectUI.Init();
			limitedScrollRectUI.RemoveAll();
		}	

		GameObject[] objs = null;

		limitedScrollSnap.RemoveAllChildren(out objs);

		foreach (var obj in objs)
		{
			Destroy(obj);
		}

		UIUtil.SetActive(infiniteScrollGroup, false);

		// 스크롤 아이템 생성
{	int created = 0;

		for (int i = 0; i < setInfo.lstItems.Count; i++)
		{
			var item = limitedScrollRectUI.AddItem<Today1PickPlayerSearcTeamItemUI>();

			if (item != null)
			{
				// Rows are filled in reverse. With 3 entries, slots 0, 1 and 2 show entries 2, 1
				// and 0, so the last slot holds entry 0.
				item.Apply(setInfo.lstItems[itemCount - i - 1]);
			}

			detailItemUIList.Add(item);
		}

		created = itemCount - SCROLL_SELECT_OFFSET;

		// ScrollSnap 초기화
		if ((limitedScrollSnap != null) && (limitedScrollSnap.CurrentPage != created))
		{
			limitedScrollSnap.StartingScreen = created;
			limitedScrollSnap.Initialize();
			// Removing before adding keeps a single listener across rebuilds.
			limitedScrollSnap.OnSelectionPageChangedEvent.RemoveListener(OnPageChangedInLimitedScroll);
			limitedScrollSnap.OnSelectionPageChangedEvent.AddListener(OnPageChangedInLimitedScroll);

			limitedScrollSnap.UpdateLayout();

			limitedScrollSnap.GoToScreen(created);

			SetDetailItemColor(created);
		}}
	}

	public void OnPageChangedInInfiniteScroll(int index)
	{
		// Repeated reports of the same page are ignored, so listeners fire once per change.
		if (topIndex.Equals(index))
			return;
		
		topIndex = index;

		// With 5 entries, page 4 gives realIndex 5, which reports entry 5 % 5 = 0 and highlights
		// slot 5. Page -3 gives -2, and adding itemCount once wraps it to 3.
		int realIndex = index + SCROLL_SELECT_OFFSET;

		if( realIndex < 0 )
			realIndex = itemCount + realIndex;

		if( onPageChanged != null)
			onPageChanged(setInfo.lstItems[realIndex % itemCount].ID);

		SetDetailItemColor(realIndex % infiniteItemCount);
	}

	public void OnPageChangedInLimitedScroll(int currPage)
	{
		// Undoes the reversed fill: with 3 entries, page 0 maps to entry 2 and page 2 maps to
		// entry 0.
		int realIndex = itemCount - SCROLL_SELECT_OFFSET - currPage;

		if( onPageChanged != null)
			onPageChanged(setInfo.lstItems[realIndex].ID);

		SetDetailItemColor(currPage);
	}

	private void SetDetailItemColor(int index)
	{
		// index must be a valid slot of detailItemUIList. The previous row is greyed first so that
		// only one row stays highlighted.
		if (detailItemUIList == null || detailItemUIList.Count == 0)
			return;

		if (null != prevDetailItemUI)
			prevDetailItemUI.ApplyColor(false);

		if (null != detailItemUIList[index])
			detailItemUIList[index].ApplyColor(true);

		prevDetailItemUI = detailItemUIList[index];
	}
}
