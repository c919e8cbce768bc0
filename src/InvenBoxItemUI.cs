/*
 * Shows the detail panel for one inventory item. Apply stores the item and switches between two
 * layouts: an empty one with the use button disabled, and a filled one with the item's icon,
 * count, description and an equipped marker. Labels are set once in Init, so Init should run
 * before the panel is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class InvenBoxItemUI : UIBase
{
    [SerializeField] private Unit.UnitStringUI      unit_String;

    [SerializeField] private GameObject             go_EmptyGroup;
    [SerializeField] private GameObject             go_ItemGroup;
    [SerializeField] private Unit.UnitItemUI        unit_Item;
    [SerializeField] private Text                   text_ItemCount;
    [SerializeField] private Text                   text_ItemDesc;
    [SerializeField] private Button                 button_Use;
    [SerializeField] private Image                  image_Equip;

    /// <summary>
    /// Kept so the panel refers to the same item it is showing; it is null while the empty layout
    /// is up.
    /// </summary>
    private ItemBase                                itemBase { get; set; }

    public override void Init()
    {
        base.Init();

        InitString();
    }

    private void InitString()
    {
        Unit.UnitStringUI.Set(unit_String, 0, 980020);  // 사용하기
        Unit.UnitStringUI.Set(unit_String, 1, 980021);  // 보유 수량: 
        Unit.UnitStringUI.Set(unit_String, 2, 980019);  // 장착중
    }

    public void Apply(ItemBase itemBase)
    {
        this.itemBase = itemBase;

        // A null item is how the panel is cleared, for example when the owning list drops its
        // selection after a tab or filter change.
        bool isEmpty = (null == itemBase);
        if(isEmpty) {
            SetEmpty();
        } else {
            SetSelect();
        }
    }

    private void SetEmpty()
    {
        UIUtil.SetActive(go_EmptyGroup, true);
        UIUtil.SetActive(go_ItemGroup, false);
        UIUtil.SetButtonEnabled(button_Use, false);
    }

    private void SetSelect()
    {
        UIUtil.SetActive(go_EmptyGroup, false);
        UIUtil.SetActive(go_ItemGroup, true);

        UIUtil.SetButtonEnabled(button_Use, itemBase.itemData.isUseable);   // 아이템이 사용 가능한지

        if (null != unit_Item) {
            unit_Item.Apply(itemBase.itemTID);
        }
        // The count text comes from a utility that takes the whole item, not just a stored count
        // field.
        UIUtil.SetText(text_ItemCount, Items.Utility.GetItemCountByEffectType(itemBase));
        UIUtil.SetText(text_ItemDesc, itemBase.itemData.itemDesc);

        // The item counts as equipped if its UID matches the club's uniform slot or its patch
        // slot. The second check runs only when the first fails, so a match on either one shows
        // the marker.
        bool isEquip = false;
        if(! isEquip) {
            isEquip = (itemBase.itemUID == Singleton<MyClubManager>.Inst.teamOption.equip.uniform.uID);
        }
        if(! isEquip) {
            isEquip = (itemBase.itemUID == Singleton<MyClubManager>.Inst.teamOption.equip.patch.uID);
        }
        UIUtil.SetActive(image_Equip, isEquip);
    }
}
