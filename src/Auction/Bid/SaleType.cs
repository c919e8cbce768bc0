/*
 * Lists the sale kinds: None at 0, then Auction 1 and Instant 2.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Auction.Bid
{
    public enum SaleType { None, Auction, Instant }
}
