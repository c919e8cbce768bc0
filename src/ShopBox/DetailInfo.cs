/*
 * Bundles one goods entry with callbacks to buy or close.
 */
using System;

namespace ShopBox
{
    public class DetailInfo
    {
        public GoodsData goodsData;

        public Action<GoodsData, int> onBuy;
        public Action onClose;
    }
}
