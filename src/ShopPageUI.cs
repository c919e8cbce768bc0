/*
 * Shows a shop page as two carousels: ShopManager.Filtering splits the incoming goods into a main
 * list (flag true) and a sub list (flag false), and each goes to its own nested list UI. Each list
 * sorts its goods and resets its rolling page. It then rebuilds its slots in a UnitScrollRectUI
 * and turns on looping and pagination only when there is more than one page. Buy clicks travel
 * from each slot up through the list's onClickBuy to this page's onClickBuy. Init must run before
 * Apply, because it creates the slot lists and wires the list callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Lorrotix.UI;

public class ShopPageUI : UIBase
{
    /// <summary>
    /// A carousel with one ShopMainSlotUI per goods item, so each page holds a single item.
    /// </summary>
    [Serializable]
    public class MainListUI
    {
        public Unit.UnitScrollRectUI uiScrollRect = null;
        public Unit.UnitRollingPageUI uiRollingPage = null;
        public ScrollSnap uiScrollSnap = null;
        public LoopScrollRect uiLoopScroll = null;
        public GameObject go_Pagination = null;
        public GameObject go_This = null;

        public System.Action<GoodsData> onClickBuy;

        /// <summary>
        /// Holds the slots built by the latest SetList so UpdatePriceRect can reach them. It is
        /// only created in Init.
        /// </summary>
        List<ShopMainSlotUI> lstItems = null;
        
        public void Init()
        {
            if (null != uiScrollRect)
                uiScrollRect.Init();

            lstItems = new List<ShopMainSlotUI>();
        }

        /// <summary>
        /// A null list hides the whole section instead of building it. The caller's list is sorted
        /// in place by main order. SetLoop runs before SetList so the rolling page is cleared and
        /// sized via Init_Add before AddLoop registers any slot.
        /// </summary>
        public void Apply(List<GoodsData> lst)
        {
            if(null == lst)
            {
                SetActive(false);
                return;
            }

            SetActive(true);

            lst.Sort(GoodsData.CompareByMainOrder);

            SetLoop(lst.Count);
            SetList(lst);
            SetPagination(lst.Count);
        }

        public void UpdatePriceRect()
        {
            for (int i = 0; i < lstItems.Count; i++)
                lstItems[i].UpdatePriceRect();
        }

        /// <summary>
        /// Old slots are removed first so repeated Apply calls don't stack. A slot that AddItem
        /// fails to create is skipped, but its index i is still used for the rolling page. After
        /// every slot is added, the rolling page is initialised and applied, and the snap returns
        /// to the first page.
        /// </summary>
        void SetList(List<GoodsData> lst)
        {
            if (null == uiScrollRect) return;
            
            uiScrollRect.RemoveAll();
            lstItems.Clear();
            for (int i = 0; i < lst.Count; i++)
            {
                var item = uiScrollRect.AddItem<ShopMainSlotUI>();
                if (null == item) continue;

                item.onClickBuy = OnClickBuy;
                item.Init();
                item.Apply(lst[i]);
                lstItems.Add(item);

                AddLoop(i, item);
            }

            uiRollingPage.Init();
            uiRollingPage.Apply();

            uiScrollSnap.ChangePage(0);
        }

        /// <summary>
        /// Snapping and looping are enabled only with two or more pages. With 0 or 1 they are
        /// switched off.
        /// </summary>
        void SetLoop(int count)
        {
            if (null == uiRollingPage) return;

            if (null != uiScrollSnap)
                uiScrollSnap.enabled = 1 < count;
            if(null != uiLoopScroll)
                uiLoopScroll.enabled = 1 < count;

            uiRollingPage.ClearPage();
            uiRollingPage.Init_Add(count);
        }

        /// <summary>
        /// Registers the slot's UnitLoopScrollItem component with the rolling page at the slot's
        /// index.
        /// </summary>
        void AddLoop(int index, ShopMainSlotUI item)
        {
            uiRollingPage.Add(index, item.GetComponent<Unit.UnitLoopScrollItem>());
        }

        void SetPagination(int count)
        {
            UIUtil.SetActive(go_Pagination, 1 < count);
        }

        void OnClickBuy(GoodsData goods)
        {
            if(null != onClickBuy) onClickBuy(goods);
        }

        public void SetActive(bool isActive)
        {
            UIUtil.SetActive(go_This, isActive);
        }
    }

    /// <summary>
    /// A carousel where each page is a ShopSubSlotListUI holding up to SUB_SLOT_ITEM_COUNT goods.
    /// </summary>
    [Serializable]
    public class SubListUI
    {
        const int SUB_SLOT_ITEM_COUNT = 4;

        public Unit.UnitScrollRectUI uiScrollRect = null;
        public Unit.UnitRollingPageUI uiRollingPage = null;
        public ScrollSnap uiScrollSnap = null;
        public LoopScrollRect uiLoopScroll = null;
        public GameObject go_Pagination = null;
        public GameObject go_This = null;

        public System.Action<GoodsData> onClickBuy;

        List<ShopSubSlotListUI> lstItems = null;

        public void Init()
        {
            if (null != uiScrollRect)
                uiScrollRect.Init();

            lstItems = new List<ShopSubSlotListUI>();
        }

        public void Apply(List<GoodsData> lst)
        {
            if(null == lst)
            {
                SetActive(false);
                return;
            }
            
            SetActive(true);

            // The page count is the item count divided by 4, rounded up. For example, 10 items
            // give 10/4 = 2 plus 1 for the remainder 2, so 3 pages of 4, 4 and 2 items. Eight
            // items give exactly 2 pages. An empty list gives 0, which disables looping and hides
            // pagination.
            int maxPage = lst.Count / SUB_SLOT_ITEM_COUNT;
            maxPage += (0 < (lst.Count % SUB_SLOT_ITEM_COUNT) ? 1 : 0);

            // Sorts the caller's list in place, using CompareByOrder rather than the main list's
            // CompareByMainOrder.
            lst.Sort(GoodsData.CompareByOrder);

            SetLoop(maxPage);
            SetList(lst, maxPage);
            SetPagination(maxPage);
        }

        public void UpdatePriceRect()
        {
            for (int i = 0; i < lstItems.Count; i++)
                lstItems[i].UpdatePriceRect();
        }

        void SetList(List<GoodsData> lst, int maxPage)
        {
            if (null == uiScrollRect) return;
            uiScrollRect.RemoveAll();
            lstItems.Clear();

            // GetSubItems advances startIndex as it consumes goods, so each page continues where
            // the previous one stopped. The break ends the loop once every item has been used.
            int startIndex = 0;
            for (int i = 0; i < maxPage; i++)
            {
                if (lst.Count <= startIndex)
                    break;

                List<GoodsData> subItems = GetSubItems(lst, ref startIndex);
                var item = uiScrollRect.AddItem<ShopSubSlotListUI>();
                if(null != item)
                {
                    item.onClickBuy = OnClickBuy;
                    item.Init();
                    item.Apply(subItems);
                    lstItems.Add(item);

                    AddLoop(i, item);
                }
            }

            uiRollingPage.Init();
            uiRollingPage.Apply();
            uiScrollSnap.ChangePage(0);
        }

        /// <summary>
        /// Copies up to SUB_SLOT_ITEM_COUNT goods beginning at start and advances start past each
        /// one taken. For start = 8 in a list of 10, it returns items 8 and 9 and leaves start at
        /// 10.
        /// </summary>
        List<GoodsData> GetSubItems(List<GoodsData> lst, ref int start)
        {
            var result = new List<GoodsData>();
            var lastIndex = start + SUB_SLOT_ITEM_COUNT;
            for (int i = start; i < lst.Count; i++)
            {
                if (lastIndex <= i)
                    break;

                start += 1;
                result.Add(lst[i]);
            }
            return result;
        }
        
        /// <summary>
        /// Follows the same rule as the main list, but here count is the number of pages, not the
        /// number of goods.
        /// </summary>
        void SetLoop(int count)
        {
            if (null == uiRollingPage) return;

            if (null != uiScrollSnap)
                uiScrollSnap.enabled = 1 < count;
            if (null != uiLoopScroll)
                uiLoopScroll.enabled = 1 < count;

            uiRollingPage.ClearPage();
            uiRollingPage.Init_Add(count);
        }

        void AddLoop(int index, ShopSubSlotListUI item)
        {
            uiRollingPage.Add(index, item.GetComponent<Unit.UnitLoopScrollItem>());
        }

        void SetPagination(int count)
        {
            UIUtil.SetActive(go_Pagination, 1 < count);
        }
        
        void OnClickBuy(GoodsData goods)
        {
            if (null != onClickBuy)
                onClickBuy(goods);
        }

        public void SetActive(bool isActive)
        {
            UIUtil.SetActive(go_This, isActive);
        }
    }

    [SerializeField]
    MainListUI uiMainList = null;

    [SerializeField]
    SubListUI uiSubList = null;
    
    [SerializeField]
    GameObject go_Money = null;

    [SerializeField]
    UILabel label_Money = null;

    /// <summary>
    /// Set once SetItems has filled both lists. LateUpdate consumes it to refresh the price
    /// layouts.
    /// </summary>
    bool isLoaded = false;

    public System.Action<GoodsData> onClickBuy;
    
    public override void Init()
    {
        base.Init();

        if(null != uiMainList)
        {
            uiMainList.Init();
            uiMainList.onClickBuy = OnClickBuy;
        }

        if (null != uiSubList)
        {
            uiSubList.Init();
            uiSubList.onClickBuy = OnClickBuy;
        }

        isLoaded = false;
    }

    /// <summary>
    /// Runs the price refresh in the LateUpdate after each Apply, then clears the flag so the
    /// refresh happens only once per Apply.
    /// </summary>
    void LateUpdate()
    {
        if (isLoaded)
        {
            isLoaded = false;

            uiMainList.UpdatePriceRect();
            uiSubList.UpdatePriceRect();
        }
    }

    /// <summary>
    /// subCategory feeds both filtering calls. kindTID only decides what happens to the money
    /// display.
    /// </summary>
    public void Apply(List<GoodsData> lst, int kindTID, int subCategory)
    {
        SetItems(Singleton<ShopManager>.Inst.Filtering(lst, subCategory, true),
            Singleton<ShopManager>.Inst.Filtering(lst, subCategory, false));

        SetMoney(kindTID);
    }

    void SetItems(List<GoodsData> lstMain, List<GoodsData> lstSub)
    {
        if (null != uiMainList)
            uiMainList.Apply(lstMain);

        if (null != uiSubList)
            uiSubList.Apply(lstSub);

        isLoaded = true;
    }

    /// <summary>
    /// Only the three listed kinds hide the money object. Any other kind leaves its current active
    /// state unchanged.
    /// </summary>
    void SetMoney(int kindTID)
    {
        SHOP_KIND_TYPE_ID kind = (SHOP_KIND_TYPE_ID)kindTID;
        switch (kind)
        {
            case SHOP_KIND_TYPE_ID.NEW_DIA:
                UIUtil.SetActive(go_Money, false);
                break;
            case SHOP_KIND_TYPE_ID.NEW_MASTERY_STONE:
                UIUtil.SetActive(go_Money, false);
                break;
            case SHOP_KIND_TYPE_ID.NEW_SKILL_STONE:
                UIUtil.SetActive(go_Money, false);
                break;
        }
    }

    void OnClickBuy(GoodsData goods)
    {
        if (null != onClickBuy)
            onClickBuy(goods);
    }
}
