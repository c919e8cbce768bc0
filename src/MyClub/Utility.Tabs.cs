using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MyClub {

    /// <summary>
    /// MyClub helpers the team manage / recruit tab bars, the card pages and the skill buff code call.
    /// </summary>
    public static partial class Utility
    {
        #region Tabs

        /// <summary>
        /// Team manage tab bar: 0 lineup, 1 second lineup (storage), 2 inventory, 3 option, 4 staff.
        /// </summary>
        private static int GetTeamManageTabIndex(MyClubSubScene.Type type)
        {
            switch (type)
            {
                case MyClubSubScene.Type.TeamManageLineup:          return 0;
                case MyClubSubScene.Type.TeamManageStorageManage:
                case MyClubSubScene.Type.TeamManageStorage:         return 1;
                case MyClubSubScene.Type.TeamManageInven:           return 2;
                case MyClubSubScene.Type.TeamManageOption:          return 3;
                case MyClubSubScene.Type.TeamManageStaff:           return 4;
            }
            return -1;
        }

        /// <summary>
        /// Recruit tab bar: 0 FA, 1 auction (every auction page), 2 trade.
        /// </summary>
        private static int GetRecruitTabIndex(MyClubSubScene.Type type)
        {
            switch (type)
            {
                case MyClubSubScene.Type.RecruitFAPlayer:           return 0;
                case MyClubSubScene.Type.AuctionRecruit:
                case MyClubSubScene.Type.AuctionInterest:
                case MyClubSubScene.Type.AuctionBid:
                case MyClubSubScene.Type.AuctionHotIssue:
                case MyClubSubScene.Type.AuctionRegist:
                case MyClubSubScene.Type.RecruitAuctionLobby:
                case MyClubSubScene.Type.RecruitAuctionSearch:
                case MyClubSubScene.Type.RecruitAuctionFavorite:
                case MyClubSubScene.Type.RecruitAuctionRegist:
                case MyClubSubScene.Type.RecruitAuctionBid:
                case MyClubSubScene.Type.RecruitAuctionStar:        return 1;
                case MyClubSubScene.Type.RecruitTrade:              return 2;
            }
            return -1;
        }

        /// <summary>
        /// Marks the tab of type as selected and the others as normal. The same button array
        /// serves the team manage bar (5 tabs) and the recruit bar (3 tabs); a type that belongs
        /// to neither leaves every tab normal.
        /// </summary>
        public static void SetTeamManageTabs(Button[] buttons, MyClubSubScene.Type type)
        {
            if (null == buttons)
            {
                return;
            }

            int selIndex = GetTeamManageTabIndex(type);
            if (selIndex < 0)
            {
                selIndex = GetRecruitTabIndex(type);
            }

            for (int i = 0; i < buttons.Length; i++)
            {
                if (null == buttons[i])
                {
                    continue;
                }

                bool bSelect = (i == selIndex);
                ColorSetterUtil.SetColorSetter(buttons[i], bSelect ? ColorSetter.State.Selected : ColorSetter.State.Normal);
                // The current tab is not clickable again.
                buttons[i].interactable = !bSelect;
            }
        }

        #endregion // Tabs

        #region Card Pages

        /// <summary>
        /// The page of players the card slots hold, a mark on each picked one and "page/pages";
        /// the page is kept within the pages there are.
        /// </summary>
        public static void ApplyCardPage(Unit.UnitCardUI[] uiCards, GameObject[] go_Selects, Text text_Page, List<PlayerBase> players, List<PlayerBase> picked, ref int curPage)
        {
            int pageSize = Mathf.Max(1, uiCards.Length);
            int maxPage = Mathf.Max(1, Mathf.CeilToInt((float)players.Count / pageSize));
            curPage = Mathf.Clamp(curPage, 1, maxPage);

            int start = (curPage - 1) * pageSize;
            for (int i = 0; i < uiCards.Length; ++i)
            {
                PlayerBase pBase = (start + i < players.Count) ? players[start + i] : null;
                UIUtil.SetActive(uiCards[i], null != pBase);
                if (null != pBase)
                    uiCards[i].Apply(pBase, true);
                if (i < go_Selects.Length)
                    UIUtil.SetActive(go_Selects[i], null != pBase && picked.Contains(pBase));
            }

            UIUtil.SetText(text_Page, string.Format("{0}/{1}", curPage, maxPage));
        }

        #endregion // Card Pages

        #region Auction Favorite

        /// <summary>
        /// Favourite (찜) toggle of an auction listing. A favourite asks for confirmation before
        /// onRemove; otherwise a full list is refused, else onAdd runs at once. Both get cardTID.
        /// </summary>
        public static void OnFavoriteCheck(AuctionPlayer player, System.Action<int> onRemove, System.Action<int> onAdd)
        {
            if (null == player || null == player.pBase)
            {
                return;
            }

            AuctionFavorite favorite = myClubMgr.auction.favorite;
            int cardTID = player.cardTID;

            if (favorite.IsFavorite(cardTID))
            {
                MessageBoxUI.Open(MsgType.OkCancel, (msgID) => {
                    if (MsgID.Ok == msgID)
                    {
                        if (null != onRemove)
                            onRemove(cardTID);
                    }
                }, Manage.Utility.GetStringFormat(930424, player.pBase.name), Manage.Utility.GetString(930423));
                return;
            }

            if (favorite.isMax)
            {
                MessageBoxUI.Open(MsgType.Ok, null, Manage.Utility.GetStringFormat(930426, favorite.maxCount), Manage.Utility.GetString(930425));
                return;
            }

            if (null != onAdd)
                onAdd(cardTID);
        }

        #endregion // Auction Favorite

        #region Team Skill

        /// <summary>
        /// Sum of the added stats of the skills (the team's active list) whose target includes pBase.
        /// Always returns a StatUnit (all zeros when nothing applies).
        /// </summary>
        public static StatUnit GetTeamSkillAddStat(PlayerBase pBase, List<TeamSkillInfo> skills)
        {
            StatUnit result = StatUnit.Build();
            if (null == pBase || null == skills)
            {
                return result;
            }

            for (int i = 0; i < skills.Count; i++)
            {
                TeamSkillInfo skill = skills[i];
                if (null == skill || !skill.IsTarget(pBase))
                {
                    continue;
                }

                StatUnit add = skill.addStat;
                if (null == add)
                {
                    continue;
                }

                for (int s = 0; s < add.detailStats.Length; s++)
                {
                    result.Add((PlayerDetailStat)s, add.detailStats[s]);
                }
            }

            return result;
        }

        #endregion // Team Skill
    }
}
