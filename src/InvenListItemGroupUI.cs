/*
 * One row of the inventory scroll. It maps one page of a shared item list onto its fixed array of
 * slots and passes slot clicks up through onSelectItem.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InvenListItemGroupUI : UIBase
{
    [SerializeField] private InvenListItemUI[]  ui_Items;

    public System.Action<ItemBase>              onSelectItem { get; set; }

    /// <summary>
    /// Page p covers items p*n to p*n+n-1, where n is the slot count. For example, with 5 slots and
    /// 23 items, page 4 fills items 20 to 22 and leaves the last two slots hidden. All slots are
    /// hidden first so a recycled row shows no stale items.
    /// </summary>
    public void Apply(List<ItemBase> itemList, ItemBase selectedItem, int page)
    {
        int itemCount = ui_Items.Length;

        int srcIdx = page * itemCount;
        for (int i = 0; i < itemCount; i++) {
            ui_Items[i].SetActive(false);
        }

        for (int i = 0; i < itemCount; ++i, ++srcIdx) {
            if (itemList.Count <= srcIdx) {
                return;
            }
            if(ui_Items[i].Apply(itemList[srcIdx])) {
                ui_Items[i].SetActive(true);
                ui_Items[i].onSelectItem = OnSelectItem;

                // With no selected item, each slot keeps the cleared highlight set by its own
                // Apply.
                if(null != selectedItem) {
                    ui_Items[i].SetSelect(ui_Items[i].itemUID == selectedItem.itemUID);
                }
            }
        }
    }

    public void SetSelect(ItemBase selectedItem)
    {
        for (int i = 0; i < ui_Items.Length; i++) {
            // Stops at the first inactive slot; slots are filled from the front.
            if(!ui_Items[i].isActive) {
                return;
            }

            bool isSelect = ((null != selectedItem) && (ui_Items[i].itemUID == selectedItem.itemUID));
            ui_Items[i].SetSelect(isSelect);
        }
    }

    private void OnSelectItem(ItemBase itemBase)
    {
        if (null != onSelectItem) {
            onSelectItem(itemBase);
        }
    }
}
