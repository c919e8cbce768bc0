/*
 * Runs the inventory tab. It fills a filter dropdown from the item kind table, asks the item
 * manager for the filtered list, shows it in a recycled scroll of rows of item slots, and mirrors
 * the selected item in a detail panel. All state lives in the shared setInfo object (tab, filter
 * and selected item): handlers change it and then redraw from it. Apply must run with a non-null
 * setInfo before any handler, because the handlers read setInfo without checking it. Use requests
 * go out through onUseItem with the selected item, which may be null.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InvenBoxUI : UIBase
{
    [SerializeField] private Unit.UnitStringUI      unit_Strings;
    [SerializeField] private Unit.UnitScrollRectUI  unit_Scroll;
    [SerializeField] private InfiniteScrollRect     infiniteScroll;
    [SerializeField] private Button[]               button_SubTabs;
    [SerializeField] private DropdownEx             dropdown_Filter;
    [SerializeField] private InvenBoxItemUI         ui_Item;

    private MailInvenBox.SetInfo                    setInfo { get; set; }
    /// <summary>
    /// Cached so the scroll's recycle callback rebuilds rows from the same list that sized the
    /// scroll.
    /// </summary>
    private List<ItemBase>                          currItemList { get; set; }
    public System.Action<ItemBase>                  onUseItem { get; set; }

	public override void Init()
    {
        base.Init();

        InitString();
        // The detail panel is initialised here because its labels are set in its own Init.
        if(null != ui_Item) {
			ui_Item.Init();
        }
    }

    public override void Clear()
    {
        base.Clear();
    }

    private void InitString()
    {
        Unit.UnitStringUI.Set(unit_Strings, 0, 980026);     // 인벤토리
        Unit.UnitStringUI.Set(unit_Strings, 1, 980027);     // 전체
        Unit.UnitStringUI.Set(unit_Strings, 2, 980028);     // 팀 운영
        Unit.UnitStringUI.Set(unit_Strings, 3, 980029);     // 리그 운영
    }

    public void Apply(MailInvenBox.SetInfo setInfo)
    {
        this.setInfo = setInfo;
        if (null == setInfo) {
            return;
        }

        ApplyDropdown();
        ApplyItemInfo();
        ApplyScroll();

        SetSubTabSelect(setInfo.curInvenTab);
    }

    private void ApplyDropdown()
    {
        if(null == dropdown_Filter) {
            return;
        }

        // Listeners are cleared before one is added, so repeated Apply calls do not stack
        // duplicate filter handlers.
        dropdown_Filter.onValueChanged.RemoveAllListeners();
        dropdown_Filter.onValueChanged.AddListener(OnDropdownFiltering);
        
        dropdown_Filter.ClearOptions();

        List<string> strings = new List<string>();
        // Option 0 is an extra leading entry ahead of the kinds, so option index i maps to filter
        // type i - 1.
        strings.Add(Manage.Utility.GetString(980018));  // 전체

        // Kinds are read by index from 0 to the table count, and any index without data is left
        // out of the list.
        for (int i = 0; i < Singleton<ItemKindTBL>.Inst.Count; i++) {
            ItemKindData data = ItemKindTBL.GetData(i);
            if(null != data) {
                strings.Add(data.kindName);
            }
        }

        dropdown_Filter.AddOptions(strings);
        // The stored filter type is shifted by one to land on the right option; for example,
        // filter type 2 selects option index 3, and -1 selects option 0.
        dropdown_Filter.value = setInfo.curFilterType + 1;
    }

    private void ApplyScroll()
    {
        if(null == unit_Scroll || null == infiniteScroll) {
            return;
        }
        // Existing rows are removed first, so every call rebuilds from scratch; a null or empty
        // list leaves the scroll empty with no rows.
        unit_Scroll.RemoveAll();

        currItemList = Singleton<ItemManager>.Inst.GetItems(setInfo.curFilterTab, setInfo.curFilterType, ItemSort.SortNo);
        if(null == currItemList || 0 >= currItemList.Count) {
            return;
        }

        // Each row holds 5 items; at most 4 rows are instantiated and then recycled. For 23 items
        // this gives (23+4)/5 = 5 rows, capped at 4 instantiated, and the row count passed on is 5.
        int visibleCount = Mathf.Min(4, (currItemList.Count + 4) / 5);
        // The row count is Count / 5 rounded up, so a partial last row is included.
        infiniteScroll.OnStart(4, (currItemList.Count + 4) / 5);

        // Replaced on each rebuild so the recycle callback is registered only once.
        infiniteScroll.onItemUpdated.RemoveAllListeners();
        infiniteScroll.onItemUpdated.AddListener(UpdateItems);

        // Only visibleCount row objects are created. Row i receives page index i, which
        // InvenListItemGroupUI turns into a starting item of i times its slot count.
        for (int i = 0; i < visibleCount; ++i) {
            InvenListItemGroupUI ui = unit_Scroll.AddItem<InvenListItemGroupUI>();
            if(null != ui) {
                ui.Apply(currItemList, setInfo.curItemBase, i);
                ui.onSelectItem = OnSelectItem;
            }
        }

        // Forces the layout to update at once, so the content size is correct for the rows just
        // added.
        LayoutRebuilder.ForceRebuildLayoutImmediate(unit_Scroll.content);
    }

    /// <summary>
    /// Called by the infinite scroll when a recycled row moves to a new position. realIndex is the
    /// row's index in the full list, so the row repaints with that page and with the current
    /// selection.
    /// </summary>
    private void UpdateItems(RectTransform rt, int realIndex)
    {
        InvenListItemGroupUI ui = rt.GetComponent<InvenListItemGroupUI>();
        if(null != ui) {
            ui.Apply(currItemList, setInfo.curItemBase, realIndex);
            ui.onSelectItem = OnSelectItem;
        }
    }

    /// <summary>
    /// Sets the filter type to -1 and clears the selection, then rebuilds the list and detail panel
    /// and removes every highlight. ApplyDropdown is not called, so the dropdown keeps the option
    /// it shows.
    /// </summary>
    public void Refresh()
    {
        setInfo.curFilterType = -1;
        setInfo.curItemBase = null;

        ApplyScroll();
        ApplyItemInfo();
        SetSelectItem(null);
    }

    private void ApplyItemInfo()
    {
        if(null == ui_Item) {
            return;
        }
        ui_Item.Apply(setInfo.curItemBase);
    }

    /// <summary>
    /// A tab's button index equals the enum's integer value. The selected button is made
    /// non-interactable and given the Fifth colour state; the others stay clickable with the Fourth
    /// state.
    /// </summary>
    private void SetSubTabSelect(MailInvenBox.InvenTab invenTab)
    {
        setInfo.curInvenTab = invenTab;

        for (int i = 0; i < button_SubTabs.Length; i++) {
            if(null == button_SubTabs[i]) {
                continue;
            }

            bool isSelect = (i == (int)setInfo.curInvenTab);
            button_SubTabs[i].interactable = !isSelect;
            
            ColorSetterUtil.SetColorSetter(button_SubTabs[i].gameObject, (isSelect ? ColorSetter.State.Fifth : ColorSetter.State.Fourth));
        }
    }

    /// <summary>
    /// Passing null clears the highlight on every live row.
    /// </summary>
    private void SetSelectItem(ItemBase itemBase)
    {
        if(null == unit_Scroll) {
            return;
        }

        for (int i = 0; i < unit_Scroll.count; i++) {
            InvenListItemGroupUI ui = unit_Scroll.FindItem<InvenListItemGroupUI>(i);
            if(null == ui) {
                continue;
            }

            ui.SetSelect(itemBase);
        }
    }

    /// <summary>
    /// Clears the selection and empties the detail panel, then restyles the tab buttons and reloads
    /// the list.
    /// </summary>
    private void OnSelectSubTab(MailInvenBox.InvenTab invenTab)
    {
        setInfo.curItemBase = null;
        ApplyItemInfo();
        SetSubTabSelect(invenTab);
        ApplyScroll();
    }

    private void OnSelectItem(ItemBase itemBase)    // 인벤아이템
    {
        setInfo.curItemBase = itemBase;
        ApplyItemInfo();
        SetSelectItem(itemBase);
    }

    /// <summary>
    /// Dropdown index 0 becomes filter type -1, and index 3 becomes filter type 2. The selection is
    /// cleared before the list is rebuilt.
    /// </summary>
    private void OnDropdownFiltering(int index)
    {
        setInfo.curFilterType = index - 1;
        setInfo.curItemBase = null;
        ApplyScroll();
        ApplyItemInfo();
        SetSelectItem(setInfo.curItemBase);
    }

    /// <summary>
    /// Passes the current selection, which is null when no item is selected.
    /// </summary>
    public void OnClickUseItem()        // 사용하기
    {
        if(null != onUseItem) {
            onUseItem(setInfo.curItemBase);
        }
    }

    public void OnClickAllTab()         // 전체
    {
        OnSelectSubTab(MailInvenBox.InvenTab.All);
    }

    public void OnClickMCTab()          // 팀 운영
    {
        OnSelectSubTab(MailInvenBox.InvenTab.MyClub);
    }

    public void OnClickLMTab()          // 리그 운영
    {
        OnSelectSubTab(MailInvenBox.InvenTab.League);
    }

    public void OnClickCMTab()          // 일반 아이템
    {
        OnSelectSubTab(MailInvenBox.InvenTab.Common);
    }

    public void OnSelectSound()
    {
        AppSound.PlayUISound(UIEffectSound.MenuSelect);
    }
}
