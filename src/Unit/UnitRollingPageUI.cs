/*
 * Drives a looping paged scroll. Apply reorders the children under contents to match each page's
 * scroll index, hooks the required UnitLoopScrollUI's onChangingItem, starts it with the page
 * count, and builds or resets the pagination dots. Pages come from the inspector or from Init_Add
 * followed by Add before Apply. OnChangeItem keeps currIndex and the selected dot in step with the
 * scroll, and ClearPage empties the slots and destroys the dots, so the next Apply creates them
 * again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Unit
{
    [RequireComponent(typeof(UnitLoopScrollUI))]
    public class UnitRollingPageUI : UIBase
    {
        UnitLoopScrollUI loopScrollUI;

		public Int32 currIndex { get; private set; }
        [SerializeField]
        private UnitLoopScrollItem[] pages;
        private UnitPaginationUI[] paginations;

        [SerializeField]
        PaginationParentUI paginationParentUI;
        [SerializeField]
        GameObject paginationPivot;

        [SerializeField]
        Boolean scrollLock;
        [SerializeField]
        private Boolean usePagination;

        [SerializeField]
        RectTransform contents;

		public override void Init()
		{
			base.Init();

			// Each page is told its own array position, which Apply later uses through
			// scrollIndex.
			for( Int32 i = 0; i < pages.Length; ++i )
			{
				if( null != pages[i] )
					pages[i].Apply( i );
			}
		}

        public void Apply()
        {
            if(pages != null && null != contents)
            {
                for(int i = 0; i < pages.Length; ++i)
                {
                    if(null == pages[i])
                        continue;
                    // For each page, the child under contents with the same scrollIndex is moved
                    // to that sibling position, e.g. scrollIndex 2 becomes the third child.
                    for(int j = 0; j < contents.childCount; ++j)
                    {
                        Transform trChild = contents.GetChild(j);
                        if(null != trChild)
                        {
                            UnitLoopScrollItem page = trChild.GetComponent<UnitLoopScrollItem>();
                            if(null != page && page.scrollIndex == pages[i].scrollIndex)
                            {
                                page.transform.SetSiblingIndex(pages[i].scrollIndex);
                                break;
                            }
                        }
                    }
                }
            }


            loopScrollUI = this.GetComponent<UnitLoopScrollUI>();
            if (null != loopScrollUI)
            {
                // Listeners are cleared first so repeated Apply calls do not register OnChangeItem
                // more than once.
                loopScrollUI.onChangingItem.RemoveAllListeners();
                loopScrollUI.onChangingItem.AddListener(OnChangeItem);
            }

            if (null != loopScrollUI)
            {
                // The count includes empty slots left by Init_Add.
                loopScrollUI.Apply(pages.Length, scrollLock);
            }

            // On a repeated Apply the existing dots are reset so only the first is selected.
            if(paginations != null && paginations.Length > 0)
            {
                paginations[0].SetSelect(true);

                if(paginations.Length > 1)
                {
                    for(int i = 1; i < paginations.Length; ++i)
                    {
                        paginations[i].SetSelect(false);
                    }
                }
            }

            // Dots are created only when none exist, i.e. on the first Apply or after ClearPage.
            if(usePagination && paginations == null)
            {
                var paginationUI = GameObject.Instantiate(paginationParentUI, paginationPivot.transform);
                if(null != paginationUI)
                {
                    paginationUI.name = "PaginationParentUI";
                    paginationUI.Apply(pages.Length);
                }

                // Dots are gathered in hierarchy order, and OnChangeItem treats dot i as page i.
                paginations = paginationUI.GetComponentsInChildren<UnitPaginationUI>();

                for(int i = 0; i < paginations.Length; ++i)
                {
                    if(null != paginations[i])
                    {
                        paginations[i].SetSelect(false);
                    }
                }

                if(paginations.Length > 0)
                {
                    paginations[0].SetSelect(true);
                }
            }
        }

        public void Init_Add(int maxCount)
        {
            // Replaces any existing pages with maxCount empty slots for Add to fill.
            this.pages = new UnitLoopScrollItem[maxCount];
        }

        public void Add(int index, UnitLoopScrollItem item)
        {
            // Indexes past the array end are ignored.
            if (this.pages.Length <= index)
            {
                return;
            }

            this.pages[index] = item;
        }

        public void ClearPage()
        {
            if(this.pages != null)
            {
                for(int i = 0; i < this.pages.Length; ++i)
                {
                    this.pages[i] = null;
                }
            }

            if(0 < paginationPivot.transform.childCount)
            {
                UIUtil.DestroyChildren(paginationPivot.transform);
            }

            // Clearing this reference makes the next Apply build new dots.
            paginations = null;
        }

        private void OnChangeItem(int index)
        {
			// With no dots, currIndex is not updated either, so it is tracked only while
			// pagination exists.
			if( currIndex == index || paginations == null ) {
				return;
			}

			currIndex = index;
            for (int i = 0; i < this.paginations.Length; ++i)
            {
                // Exactly the dot matching index is selected, e.g. index 2 of 4 selects the third.
                paginations[i].SetSelect(i == index);
            }
        }
    }
}
