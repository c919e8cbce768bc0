/*
 * Renders one shop-kind tab with an icon from the Shop sprite atlas, a name, a separator line and
 * a notification badge. Apply fills it from a kind entry and records kindTID. A click passes that
 * kindTID to onSelectTab, and the owner then calls SetSelect to show which tab is chosen.
 */
using System;
using ShopBox;
using UnityEngine;
using UnityEngine.UI;

public class ShopMainTabItemUI : UIBase
{
    [SerializeField]
    private Image image_Icon;
    [SerializeField]
    private Text text_Name;
    [SerializeField]
    private Image image_Line;
    [SerializeField]
    private Button button_Object;
    [SerializeField]
    private ColorSetter colorSetter;
    [SerializeField]
    private GameObject go_gameNoti; //< 게임 내 알림

    public int kindTID { get; private set; }
    public Action<int> onSelectTab { get; set; }

    public void Apply(ShopKindData data, bool bLast)
    {
        kindTID = data.kindTID;
        this.SetItem(data, bLast);
        this.SetName();

        // The badge shows only when the kind is flagged, the ShopFree notification exists, and
        // that notification is currently shown.
        bool bShow = data.isNotification;
        if (bShow)
        {
            GameNotification fPackage = Singleton<GameNotiManager>.Inst.FindNotiIcon(GameNotiType.ShopFree);
            if (null != fPackage)
                bShow = fPackage.isShow;
            else
                bShow = false;
        }

        UIUtil.SetActive(go_gameNoti, bShow);        
    }

    private void SetItem(ShopKindData data, bool bLast)
    {
        if (null != image_Icon)
        {
            var atlas = Singleton<AssetManager>.Inst.LoadAssetRes<UnityEngine.U2D.SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", "", "Shop");
            UIUtil.SetImageWithAtlas(image_Icon, atlas, data.rescName);
        }

        UIUtil.SetText(text_Name, data.name);
        // The last tab hides its separator line.
        UIUtil.SetActive(image_Line, bLast ? false : true);
    }

    private void SetName()
    {
        // Kind 3 yields the object name ShopMainTab_03.
        transform.name = string.Format("ShopMainTab_{0:D2}", kindTID);
    }

    public void SetSelect(bool bSelect)
    {
        // A selected tab disables its button so it cannot be clicked again, and switches its color
        // state.
        if (bSelect)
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
        if (null != onSelectTab) onSelectTab(kindTID);
    }

    public void OnMenuSelectSound()
    {
        AppSound.PlayUISound(UIEffectSound.MenuSelect, true, 0f, 0f);
    }
}
