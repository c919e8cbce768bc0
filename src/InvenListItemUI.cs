/*
 * One inventory slot. Apply shows the item's icon and count, marks it when it is the club's
 * equipped uniform or patch, and clears the selection highlight. A click reports the stored item
 * through onSelectItem.
 */
using UnityEngine;
using UnityEngine.UI;

public class InvenListItemUI : UIBase
{
    [SerializeField] private Unit.UnitStringUI      unit_String;
    [SerializeField] private Unit.UnitItemUI        unit_Item;
    [SerializeField] private Text                   text_ItemCount;
    [SerializeField] private Image                  image_Select;
    [SerializeField] private Image                  image_Equip;   // 장착하고 있는 경우에, 

    private ItemBase itemBase { get; set; }

    public int itemUID {
        // Returns 0 when no item is stored.
        get { return (null == itemBase) ? 0 : itemBase.itemUID; }
    }
    public System.Action<ItemBase>                  onSelectItem { get; set; }

    public override void Init()
    {
        base.Init();

        Unit.UnitStringUI.Set(unit_String, 0, 980019);
    }

    /// <summary>
    /// Returns false for a null item, and the row then leaves the slot hidden. The null is still
    /// stored, so itemUID then reads 0.
    /// </summary>
    public bool Apply(ItemBase itemBase)
    {
        this.itemBase = itemBase;

        if(null == itemBase) {
            return false;
        }

        if (null != unit_Item) {
            unit_Item.Apply(itemBase.itemTID);
        }
        UIUtil.SetText(text_ItemCount, Items.Utility.GetItemCountByEffectType(itemBase));

        // Same equipped test as the detail panel: a UID match on the uniform slot or the patch
        // slot.
        bool isEquip = false;
        if(! isEquip) {
            isEquip = (itemBase.itemUID == Singleton<MyClubManager>.Inst.teamOption.equip.uniform.uID);
        }
        if(! isEquip) {
            isEquip = (itemBase.itemUID == Singleton<MyClubManager>.Inst.teamOption.equip.patch.uID);
        }
        UIUtil.SetActive(image_Equip, isEquip);
        // The selection is always cleared here; the row sets it again afterwards when it is given
        // a selected item.
        SetSelect(false);

        return true;
    }

    public void SetSelect(bool bSelect)
    {
        UIUtil.SetActive(image_Select, bSelect);
    }

    public void OnClickItem()
    {
        if(null != onSelectItem) {
            onSelectItem(itemBase);
        }
    }
}
