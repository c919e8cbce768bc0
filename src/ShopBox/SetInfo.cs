/*
 * Holds the selected shop kind and category, starting from the category table's default entry and
 * letting callers set both with fallbacks.
 */
using System;

namespace ShopBox
{
    public class SetInfo
    {
        private int mShopKind;
        private int mShopCategory;

        public SetInfo()
        {
            this.Reset();
        }

        public int shopKind { get; private set; }
        public int shopCategory { get; private set; }

        public Action onClose;

        public void Reset()
        {
            ShopCategoryData fData = ShopCategoryTBL.GetDefaultData();
            if (null != fData)
            {
                this.shopKind = fData.kindTID;
                this.shopCategory = fData.TID;
            }
        }

        public void Set(int kind, int category)
        {
            // Kinds at or below zero fall back to kind 1, so Set(-3, 0) uses kind 1.
            this.shopKind = (0 >= kind ? 1 : kind);
           
            this.shopCategory = category;
            if (0 == this.shopCategory)
            {
                ShopCategoryData fCategoryData = ShopCategoryTBL.GetFirstData(this.shopKind);

                // Category 0 takes the kind's first table entry, or 11 when the kind has none.
                this.shopCategory = (null != fCategoryData ? fCategoryData.TID : 11);
            }
        }
    }
}
