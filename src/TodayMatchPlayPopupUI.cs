/*
 * Shows a popup that starts a quick single-play game against AI for one of today's matches. Open
 * finds or creates the popup, then calls Init and Apply in that order. Init resets the shared
 * SetInfo and the toggles. Apply stores the match number and fills the date and both TeamInfo
 * panels from the live match managers. The button handlers change SetInfo's side and inning
 * choices, and OnPlay reads everything back from SetInfo to start the game before closing. SetInfo
 * keeps only the side, the inning and the match number; every other value is looked up again on
 * each access.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TodayMatchPlayPopupUI : UIBase
{
    #region Variable
    [SerializeField]
    private Unit.UnitStringUI stringUI = null;
    [SerializeField]
    private PopupFrameUI popupFrame = null;
    [SerializeField]
    private TeamSelectGroup teamSelect_Away = null;
    [SerializeField]
    private TeamSelectGroup teamSelect_Home = null;
    [SerializeField]
    private ToggleEx[] toggle_Inning = null;

    public SetInfo setInfo = null;
    #endregion

    #region Static
    /// <summary>
    /// Reuses the instance MainUI already has, or else creates one from resource 14020; if both
    /// give null, nothing happens. Init must run before Apply because Apply reads setInfo, and Init
    /// creates it on first use.
    /// </summary>
    public static void Open(int matchNumber)
    {
        TodayMatchPlayPopupUI ui = MainUI.GetUI<TodayMatchPlayPopupUI>(UI.TodayMatchPlayPopupUI);
        if (null == ui)
        {
            ui = MainUI.ActiveUI<TodayMatchPlayPopupUI>(UI.TodayMatchPlayPopupUI, new UIResc(14020), 950, false, false);
        }

        if (null != ui)
        {
            ui.SetActive(true);
            ui.Init();
            ui.Apply(matchNumber);
        }
    }

    public static void Close()
    {
        MainUI.InactiveUI<TodayMatchPlayPopupUI>(UI.TodayMatchPlayPopupUI);
    }
    #endregion

    #region Override_Func
    /// <summary>
    /// Resets the choices for a new match. setInfo is created once and reused, and Initialize puts
    /// isHome back to false and inning to 0, while the home toggle and the first inning toggle are
    /// switched on. Apply's later call to OnClickTeam(true) brings isHome in line with the home
    /// toggle.
    /// </summary>
    public override void Init()
    {
        base.Init();

        if (null != popupFrame)
        {
            popupFrame.Init();
        }

        if (null == setInfo)
        {
            setInfo = new SetInfo();
        }

        if (null != setInfo)
        {
            setInfo.Initialize();
        }

        // teamSelect_Home and toggle_Inning are used without null checks, so both must be assigned
        // and toggle_Inning must hold at least one toggle.
        teamSelect_Home.isOn = true;
        toggle_Inning[0].isOn = true;

        if (null != stringUI)
        {
            stringUI.Init();
        }
    }
    #endregion

    #region Func
    [SerializeField]
    private Lorrotix.UI.UILabel label_MatchDate = null;
    [SerializeField]
    private TeamInfo away = null;
    [SerializeField]
    private TeamInfo home = null;

    /// <summary>
    /// The match number must be stored first, because matchDate, matchInfo and matchDetailInfo all
    /// look up their data by it.
    /// </summary>
    public void Apply(int matchNumber)
    {
        setInfo.matchNumber = matchNumber;

        DateTime matchDate = setInfo.matchDate;
        // The date parts are formatted without zero padding, so a single-digit month or day shows
        // as one digit.
        UIUtil.SetText(label_MatchDate, string.Format("{0}.{1}.{2}", matchDate.Year, matchDate.Month, matchDate.Day));

        away.Apply(setInfo.matchInfo.away, setInfo.matchDetailInfo.away);
        home.Apply(setInfo.matchInfo.home, setInfo.matchDetailInfo.home);

        // Defaults to the user playing the home side and updates both selector images to match.
        OnClickTeam(true);
    }

    /// <summary>
    /// Records which side the user plays and swaps the selector images so that only one side shows
    /// the selected sprite; the away group gets the opposite of isHome.
    /// </summary>
    public void OnClickTeam(bool isHome)
    {
        setInfo.isHome = isHome;
        teamSelect_Away.Apply(!isHome);
        teamSelect_Home.Apply(isHome); 
    }

    /// <summary>
    /// The inning count is stored as given and later cast to PlayRuleType by setInfo.playRuleType,
    /// so the values the toggles pass must match that enum's values.
    /// </summary>
    public void OnClickInningCount(int inningCount)
    {
        setInfo.inning = inningCount;
    }

    /// <summary>
    /// Every argument is read from SetInfo at this moment. The side picked through OnClickTeam
    /// decides which team carries the user's account and which is named AI, and each roster
    /// property builds a fresh PlayerBase list from the detail info. The popup closes right after
    /// the start call.
    /// </summary>
    public void OnPlay()
    {
        TodayModeUtility.OnStartGame(Match.GameSubMode.Quick_AI
                                   , Match.PlayModuleType.SinglePlay
                                   , setInfo.playRuleType
                                   , setInfo.matchInfo.stadiumTID
                                   , new TodayModeUtility.BaseUserTeamProperty(setInfo.awayAccountID, setInfo.awayAccountName, setInfo.awayTeamTID, setInfo.awayAccountEmblemTID)
                                   , setInfo.awayRoster
                                   , FieldType.Away
                                   , setInfo.awayStartPitcherTID
                                   , new TodayModeUtility.BaseUserTeamProperty(setInfo.homeAccountID, setInfo.homeAccountName, setInfo.homeTeamTID, setInfo.homeAccountEmblemTID)
                                   , setInfo.homeRoster
                                   , FieldType.Home
                                   , setInfo.homeStartPitcherTID);

        OnClose();
    }

    public void OnClose()
    {
        Close();
    }
    #endregion

    #region InnerClass
    /// <summary>
    /// Holds the user's choices for the popup. All match, account and roster values are computed on
    /// each access from the live managers, UserInfo and matchNumber, so they follow any change in
    /// that data.
    /// </summary>
    public class SetInfo
    {
        public bool isHome = false;
        public int inning = 0;
        public int matchNumber = 0;

        /// <summary>
        /// Casts the stored inning count directly to the enum, so the inning of 0 set by Initialize
        /// maps to PlayRuleType's zero value.
        /// </summary>
        public PlayRuleType playRuleType
        {
            get
            {
                return (PlayRuleType)inning;
            }
        }

        public int accountID
        {
            get
            {
                return Singleton<UserInfo>.Inst.accountID;
            }
        }

        public int accountEmblemTID
        {
            get
            {
                return Singleton<UserInfo>.Inst.emblemTID;
            }
        }

        public string accountName
        {
            get
            {
                return Singleton<UserInfo>.Inst.accountName;
            }
        }

        /// <summary>
        /// The away side gets the user's account only when the user plays away, and 0 otherwise.
        /// The home properties mirror this: with isHome true, the home side carries the user's ID,
        /// emblem and name, and the away side gets 0, 0 and AI.
        /// </summary>
        public int awayAccountID
        {
            get
            {
                return isHome ? 0 : accountID;
            }
        }

        public int awayAccountEmblemTID
        {
            get
            {
                return isHome ? 0 : accountEmblemTID;
            }
        }

        public string awayAccountName
        {
            get
            {
                return isHome ? "AI" : accountName;
            }
        }

        public int awayTeamTID
        {
            get
            {
                return matchInfo.away.teamID;
            }
        }

        public int awayStartPitcherTID
        {
            get
            {
                return matchInfo.away.startPitcherID;
            }
        }

        /// <summary>
        /// Returns an empty list when the detail info, its away team or its roster is missing.
        /// Otherwise it returns one new card per roster entry, built from that entry's card TID,
        /// position and order. A new list and new cards are made on every read.
        /// </summary>
        public List<PlayerBase> awayRoster
        {
            get
            {
                List<PlayerBase> roster = new List<PlayerBase>();

                Today.MatchDetailInfo detailInfo = this.matchDetailInfo;

                if (null != detailInfo && null != detailInfo.away && null != detailInfo.away.roster)
                {
                    foreach (Today.TeamRosterData rosterData in detailInfo.away.roster)
                    {
                        roster.Add(PlayerFactory.BuildNewCard(rosterData.cardTID
                                                            , rosterData.positionID
                                                            , rosterData.order));
                    }
                }

                return roster;
            }
        }

        public int homeAccountID
        {
            get
            {
                return isHome ? accountID : 0;
            }
        }

        public int homeAccountEmblemTID
        {
            get
            {
                return isHome ? accountEmblemTID : 0;
            }
        }

        public string homeAccountName
        {
            get
            {
                return isHome ? accountName : "AI";
            }
        }

        public int homeTeamTID
        {
            get
            {
                return matchInfo.home.teamID;
            }
        }

        public int homeStartPitcherTID
        {
            get
            {
                return matchInfo.home.startPitcherID;
            }
        }

        public List<PlayerBase> homeRoster
        {
            get
            {
                List<PlayerBase> roster = new List<PlayerBase>();

                Today.MatchDetailInfo detailInfo = this.matchDetailInfo;

                if (null != detailInfo && null != detailInfo.home && null != detailInfo.home.roster)
                {
                    foreach (Today.TeamRosterData rosterData in detailInfo.home.roster)
                    {
                        roster.Add(PlayerFactory.BuildNewCard(rosterData.cardTID
                                                            , rosterData.positionID
                                                            , rosterData.order));
                    }
                }

                return roster;
            }
        }

        /// <summary>
        /// matchInfo and matchDetailInfo are fetched by matchNumber through these managers on every
        /// read, so callers must set matchNumber before reading them.
        /// </summary>
        public Today.TodayLiveMatchManager infoMgr
        {
            get
            {
                return DataCenter.Inst.todayMgr.live.matchMgr;
            }
        }

        public Today.MatchInfo matchInfo
        {
            get
            {
                return infoMgr.Get(matchNumber);
            }
        }

        /// <summary>
        /// Reads through matchInfo without a null check, so the match must exist in the live match
        /// manager.
        /// </summary>
        public DateTime matchDate
        {
            get
            {
                return matchInfo.matchDate;
            }
        }

        public Today.TodayLiveMatchDetailInfoManager detailInfoMgr
        {
            get
            {
                return DataCenter.Inst.todayMgr.live.matchDetailInfoMgr;
            }
        }

        public Today.MatchDetailInfo matchDetailInfo
        {
            get
            {
                return detailInfoMgr.Get(matchNumber);
            }
        }

        /// <summary>
        /// Resets only the user's choices; matchNumber keeps its old value until Apply overwrites
        /// it.
        /// </summary>
        public void Initialize()
        {
            isHome = false;
            inning = 0;
        }
    }

    /// <summary>
    /// Fills one side's panel with the team name, emblem, start pitcher record, team stats and a
    /// player card for the start pitcher.
    /// </summary>
    [Serializable]
    public class TeamInfo
    {
        [SerializeField]
        private Lorrotix.UI.UILabel label_TeamName = null;
        [SerializeField]
        private Lorrotix.UI.UISprite sprite_TeamEmblem = null;
        [SerializeField]
        private Lorrotix.UI.UILabel label_Rank = null;
        [SerializeField]
        private Lorrotix.UI.UILabel label_AVG = null;
        [SerializeField]
        private Lorrotix.UI.UILabel label_ERA = null;
        [SerializeField]
        private Lorrotix.UI.UILabel label_StartPitcher = null;
        [SerializeField]
        private Lorrotix.UI.UILabel label_StartPitcherRecord = null;

        [SerializeField]
        private GameObject playerCardRoot = null;

        private PlayerCard_Normal playerCard = null;

        #region Func
        /// <summary>
        /// The team and the start pitcher come from the match info, while rank, AVG and ERA come
        /// from the detail info. Neither argument is null-checked.
        /// </summary>
        public void Apply(Today.TeamInfo info, Today.TeamDetailInfo detailInfo)
        {
            SetTeamName(info.teamID);
            SetTeamEmblem(info.teamID);
            SetRecord(info.startPitcherID, detailInfo);
            SetPlayerCard(info.startPitcherID);
        }

        public void SetTeamName(int teamTID)
        {
            TodayModeUtility.SetTeamName(label_TeamName, teamTID);
        }

        public void SetTeamEmblem(int teamTID)
        {
            TodayModeUtility.SetTeamEmblem430(sprite_TeamEmblem, teamTID);
        }

        /// <summary>
        /// The start pitcher's record text is set only when the record table has an entry for that
        /// TID; otherwise the label keeps its previous text. For example, win 10, lose 5 and ERA
        /// 3.25 are written as 10-5/3.25.
        /// </summary>
        public void SetRecord(int startPitcherTID, Today.TeamDetailInfo detailInfo)
        {
            TodayModeUtility.SetStartPitcherText(label_StartPitcher, startPitcherTID);

            PlayerBaseRecordData playerBaseRecordData = PlayerBaseRecordTBL.GetData(startPitcherTID);
            if (null != playerBaseRecordData)
            {
                // Indexes 12, 13 and 10 of baseRecord are read as win, lose and ERA, so baseRecord
                // must have at least 14 entries.
                float win = playerBaseRecordData.baseRecord[12];
                float lose = playerBaseRecordData.baseRecord[13];
                float era = playerBaseRecordData.baseRecord[10];
                string recordText = string.Format("{0}-{1}/{2}", win, lose, era);
                UIUtil.SetText(label_StartPitcherRecord, recordText);
            }

            UIUtil.SetText(label_Rank, Manage.Utility.GetStringFormat(972049, detailInfo.rank.ToString()));
            UIUtil.SetText(label_AVG, detailInfo.AVG.ToString());
            UIUtil.SetText(label_ERA, detailInfo.ERA.ToString());
        }

        /// <summary>
        /// The card is created once from resource 14026, parented under playerCardRoot with local
        /// position zero and scale one, and reused on later calls, where only the shown player
        /// changes. If the prefab, its PlayerCard_Normal component or the root is missing, no card
        /// is made and nothing is shown.
        /// </summary>
        public void SetPlayerCard(int cardTID)
        {
            if (null == playerCard)
            {
                UIResc playerCardPrefabResc = new UIResc(14026);

                GameObject playerCardObject = playerCardPrefabResc.GetObject();
                PlayerCard_Normal playerCardPrefab = (null != playerCardObject) ? playerCardObject.GetComponent<PlayerCard_Normal>() : null;
                if (null != playerCardPrefab && null != playerCardRoot)
                {
                    playerCard = UnityEngine.Object.Instantiate(playerCardPrefab);
                    if (null != playerCard)
                    {
                        playerCard.transform.parent = playerCardRoot.transform;
                        playerCard.rectTransform.localPosition = Vector3.zero;
                        playerCard.rectTransform.localScale = Vector3.one;
                    }
                }
            }

            if (null != playerCard)
            {
                UIUtil.SetActive(playerCard, true);
                playerCard.SetPlayer(cardTID);
            }
        }
        #endregion
    }

    /// <summary>
    /// Pairs a side's toggle with a sprite that shows whether that side is selected.
    /// </summary>
    [Serializable]
    public class TeamSelectGroup
    {
        [SerializeField]
        private ToggleEx toggle = null;
        [SerializeField]
        private Lorrotix.UI.UISprite sprite_SwapImage = null;

        #region Prop
        /// <summary>
        /// Reads false when no toggle is assigned, and setting it is ignored in that case.
        /// </summary>
        public bool isOn
        {
            get
            {
                return null != toggle && toggle.isOn;
            }
            set
            {
                if (null != toggle)
                {
                    toggle.isOn = value;
                }
            }
        }
        #endregion

        #region Func
        /// <summary>
        /// Only the sprite changes here and the toggle state is left as it is: selected shows
        /// CM_BTN_002 and unselected shows CM_BTN_001.
        /// </summary>
        public void Apply(bool isOn)
        {
            UIUtil.SetImage(sprite_SwapImage, UIUtil.GetAtlas("Common"), isOn ? "CM_BTN_002" : "CM_BTN_001");
        }
        #endregion
    }
    #endregion
}
