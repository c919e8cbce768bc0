using UnityEngine;

namespace MyClub
{
    /// <summary>
    /// Auction Type
    /// </summary>
    public enum AuctionType
    {
        None,
        Fail,
        Success,
        Ing
    }

    /// <summary>
    /// SORT TYPE
    /// </summary>
    public enum AuctionSortType
    {
        OVERALL_ASC,
        OVERALL_DESC,
        PRICE_ASC,
        PRICE_DESC,
        TRADENO_ASC,
        TRADENO_DESC
    }
}
