/*
 * Renders one shop goods entry. Apply stores the goods data, then pushes its item, event tags,
 * first buy option's price, back color and background sprite into the serialized UI references. A
 * null goods data is still stored, but nothing is drawn and Apply returns false. Clicking buy
 * plays a UI sound and passes whatever Apply last stored, possibly null, to onOpenDetail.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using Unit;
using Shop;

public class ShopItemUI : UIBase
{
    /// <summary>
    /// Optional; SetItemUnit does nothing when it is unassigned.
    /// </summary>
    [SerializeField] Unit.UnitItemUI unitItem;
    [SerializeField] ShopTagUI[] uiTags;
    [SerializeField] Text txtPrice;
    [SerializeField] Text txtOriPrice;
    [SerializeField] Image imgMoneyType;
    [SerializeField] Image imgBackground;
    [SerializeField] Image imgBackColor;
    [SerializeField] Image imgShadow;

    /// <summary>
    /// The value from the most recent Apply call, null included; OnClickBuy reads it.
    /// </summary>
    GoodsData goodsData;

    public System.Action<GoodsData> onOpenDetail;

    public bool Apply(GoodsData goodsData)
    {
        // It is assigned before the null check, so a later click reports null rather than earlier
        // goods.
        this.goodsData = goodsData;
        if (goodsData == null)
        {
            return false;
        }
        SetItemUnit(goodsData.itemTID);
        SetEventTag(goodsData.eventTags);
        // Only the first buy option is shown; a null or empty list or null first entry skips price
        // display entirely.
        SetPrice(
            goodsData.moneyType,
            goodsData.buyOptions == null || goodsData.buyOptions.Count == 0 || goodsData.buyOptions[0] == null ? null : goodsData.buyOptions[0]);
        SetBackColor(goodsData.backColorTID);
        SetBackBG(goodsData.backBGName);
        return true;
    }

    void SetItemUnit(int itemTID)
    {
        if (unitItem == null) { return; }
        unitItem.Apply(itemTID);
    }

    void SetEventTag(List<int> tagTIDs)
    {
        for (int i = 0; i < uiTags.Length; i++)
        {
            // Slots past the end of the list get 0; for example, with two tags and three slots,
            // slot 2 gets 0.
            uiTags[i].Apply(tagTIDs == null || tagTIDs.Count <= i ? 0 : tagTIDs[i]);
        }
    }

    void SetPrice(MoneyType moneyType, BuyOption buyOption)
    {
        // With no option, the icon and texts keep whatever they showed before.
        if (buyOption == null) { return; }

        Manage.Utility.SetMoneyIcon(imgMoneyType, (int)moneyType, true);

        // Example: original 1000 and discount 800 shows 1000 in txtOriPrice and 800 as the price;
        // a discount of 0, or one equal to the original, shows only the original.
        if (0 < buyOption.priceDiscount & buyOption.priceOriginal != buyOption.priceDiscount)
        {
            UIUtil.SetActive(txtOriPrice, true);
            UIUtil.SetText(txtOriPrice, Manage.Utility.GetNumberString(buyOption.priceOriginal));
            UIUtil.SetText(txtPrice, Manage.Utility.GetNumberString(buyOption.priceDiscount));
        }
        else
        {
            UIUtil.SetText(txtPrice, Manage.Utility.GetNumberString(buyOption.priceOriginal));
            UIUtil.SetActive(txtOriPrice, false);
        }
    }

    void SetBackColor(int colorID)
    {
        // The back color and the shadow both get the color registered under colorID.
        UIUtil.SetColor(imgBackColor, ColorRegister.GetColor(colorID));
        UIUtil.SetColor(imgShadow, ColorRegister.GetColor(colorID));

    }

    void SetBackBG(string bgName)
    {
        if (imgBackground == null) { return; }

        // It fetches the Shop UI atlas through the asset manager, then sets the sprite named
        // bgName from it.
        SpriteAtlas atlas = Singleton<AssetManager>.Inst.LoadAssetRes<SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "Shop");
        UIUtil.SetImageWithAtlas(imgBackground, atlas, bgName);

    }

    public void OnClickBuy()
    {
        // The sound plays even when no callback is attached.
        AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);

        if (onOpenDetail != null)
            onOpenDetail(goodsData);
    }
}
