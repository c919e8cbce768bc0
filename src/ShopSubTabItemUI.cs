/*
 * Represents one shop category tab. Apply stores the category's kind and TID and sets its icon,
 * name and notification badge. OnClickTab reports the category TID through onSelectTab, and
 * SetSelect switches between the selected and unselected look.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;

public class ShopSubTabItemUI : UIBase
{
    [SerializeField]
    Image image_Icon = null;

    [SerializeField]
    Button button_Object = null;

    [SerializeField]
    ColorSetter colorSetter = null;

    [SerializeField]
    GameObject go_gameNoti = null;

    [SerializeField]
    Text text_Name = null;
    
    public int kindTID { get; private set; }
    public int categoryTID { get; private set; }
    public Action<int> onSelectTab { get; set; }

    public void Apply(ShopCategoryData data)
    {
        kindTID = data.kindTID;
        categoryTID = data.TID;
        SetIcon(data.rescName);
        SetName(data.name);

        // The badge shows only when the category asks for it and the ShopFree notification icon
        // exists and is currently shown.
        var isNoti = data.isNotification;
        if(isNoti == true)
        {
            var item = Singleton<GameNotiManager>.Inst.FindNotiIcon(GameNotiType.ShopFree);
            if(null != item)
                isNoti = item.isShow;
            else
                isNoti = false;                
        }
        UIUtil.SetActive(go_gameNoti, isNoti);
    }

    void SetIcon(string rescName)
    {
        if (null == image_Icon) return;

        // Loads the Shop sprite atlas on every call, then picks the sprite by rescName.
        var atlas = Singleton<AssetManager>.Inst.LoadAssetRes<SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "Shop");
        UIUtil.SetImageWithAtlas(image_Icon, atlas, rescName);
    }

    void SetName(string name)
    {
        // Relies on Apply having already set kindTID and categoryTID. For example, kind 3 and
        // category 12 give ShopSubTabItem_03_12.
        transform.name = string.Format("ShopSubTabItem_{0:D2}_{1:D2}", kindTID, categoryTID);

        UIUtil.SetText(text_Name, name);
    }

    public void SetSelect(bool bSelect)
    {
        // The selected tab becomes non-interactable and uses Custom1 colours. Deselecting it
        // restores interactivity and Custom0.
        if(true == bSelect)
        {
            if (null != button_Object) button_Object.interactable = false;
            if (null != colorSetter) colorSetter.SetColor(ColorSetter.State.Custom1);
        }
        else
        {
            if (null != button_Object) button_Object.interactable = true;
            if (null != colorSetter) colorSetter.SetColor(ColorSetter.State.Custom0);
        }
    }

    public void OnClickTab()
    {
        if (null != onSelectTab)
            onSelectTab(categoryTID);
    }

    public void OnMenuSelectSound()
    {
        AppSound.PlayUISound(UIEffectSound.MenuSelect);
    }
}
