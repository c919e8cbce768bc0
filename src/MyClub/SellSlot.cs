/*
 * Sale type and sale state, each with None at -1, so Bid and Ing are 0.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MyClub
{
    public enum SellType { None = -1, Bid = 0, BuyOut, Max }
    public enum SellState { None = -1, Ing = 0, Wating, Fail, Success }
}
