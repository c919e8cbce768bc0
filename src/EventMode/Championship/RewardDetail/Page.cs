/*
 * Holds one page of championship custom-ranking reward details as three lists of rank data.
 */
using System;
using System.Collections.Generic;

using Unit;
using EventMode.Championship.RewardDetail;
using UnityEngine;
using UnityEngine.UI;

namespace EventMode.Championship.RewardDetail
{
    [Serializable]
    /// <summary>
    /// 선수권 커스텀랭킹 보상 상세정보 - 페이지
    /// </summary>
    public class Page
    {
        /// <summary>
        /// Slots 0 to 2 each hold their own list, and the constructor fills every slot with an
        /// empty list so callers can add to any slot without a null check.
        /// </summary>
        public List<ChampionshipCustomResultRankData>[] lstRankDatas = new List<ChampionshipCustomResultRankData>[3];

        public Page()
        {
            Init();
        }

        void Init()
        {
            for (int i = 0; i < lstRankDatas.Length; i++)
            {
                lstRankDatas[i] = new List<ChampionshipCustomResultRankData>();
            }
        }
    }
}
