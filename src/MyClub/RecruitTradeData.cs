/*
 * Keeps the state of one trade: up to three source cards, the chosen option with its price, and
 * the pending result. AddCard fills the sources, and isAbleTrade holds only with exactly three
 * cards and no result pending. SetResult marks a trade as pending through a positive card TID.
 * Clear empties everything except retryCount.
 */
using System.Collections.Generic;

namespace MyClub
{
    /// <summary>
    /// 영입 - 트레이드: the three cards offered, the paid option chosen and the pending result.
    /// </summary>
    public class RecruitTradeData
    {
        public const int SourceCount = 3;

        public RecruitTradeData()
        {
            // The capacity is only a size hint; AddCard is what stops a fourth card.
            sources = new List<PlayerBase>(SourceCount);
            Clear();
        }

        public List<PlayerBase> sources { get; private set; }
        public int currentOption { get; private set; }
        public long optionMoney;
        public MoneyType optionMoneyType;

        public int retryCount { get; private set; }
        /// <summary>
        /// The card the last trade offers, by TID: it joins the roster only when recruited; 0
        /// while no result is pending.
        /// </summary>
        public int tradingCardTID { get; private set; }
        public bool isResSpecial { get; private set; }

        public bool isTrading { get { return 0 < tradingCardTID; } }
        public bool isAbleTrade { get { return SourceCount == sources.Count && false == isTrading; } }

        /// <summary>
        /// retryCount is not reset here, so it outlives a Clear.
        /// </summary>
        public void Clear()
        {
            sources.Clear();
            currentOption = 0;
            optionMoney = 0;
            optionMoneyType = MoneyType.Max;
            tradingCardTID = 0;
            isResSpecial = false;
        }

        public void AddCard(PlayerBase pBase)
        {
            // Refuses null, a fourth card, and a cardUID already present; two copies with the same
            // TID but different UIDs both get in.
            if (null == pBase || SourceCount <= sources.Count || IsIncludePlayer(pBase.cardUID))
                return;

            sources.Add(pBase);
        }

        public bool IsIncludePlayer(int cardUID)
        {
            return sources.Exists(item => item.cardUID == cardUID);
        }

        /// <summary>
        /// Three copies of one card make a special trade.
        /// </summary>
        public bool IsCombine()
        {
            if (SourceCount != sources.Count)
                return false;

            // Each card is checked against the first; TIDs 7, 7, 9 fail at i = 2.
            for (int i = 1; i < sources.Count; ++i)
            {
                if (sources[0].cardTID != sources[i].cardTID)
                    return false;
            }
            return true;
        }

        public void SetTradeType(int option)
        {
            currentOption = option;
        }

        public long GetPrice()
        {
            // optionMoney counts only for a positive option; option 0 gives 0 even if optionMoney
            // was set.
            return (0 < currentOption) ? optionMoney : 0;
        }

        public MoneyType GetMoneyType()
        {
            return optionMoneyType;
        }

        public void SetResult(int tradingCardTID, bool isResSpecial)
        {
            // A positive tradingCardTID makes isTrading true and blocks isAbleTrade until Clear.
            this.tradingCardTID = tradingCardTID;
            this.isResSpecial = isResSpecial;
        }

        public void SetRetryCount(int retryCount)
        {
            this.retryCount = retryCount;
        }
    }
}
