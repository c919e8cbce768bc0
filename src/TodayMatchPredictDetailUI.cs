/*
 * Shows one of today's matches in detail, with both teams' records and predict rates. From here
 * the user can play the match through a callback the caller supplies, or run a simulation in which
 * both sides are AI. Open finds or creates the popup, runs Init, stores the onPlay and
 * onSimulation callbacks, and then calls Apply for the match number. Apply picks the predict group
 * or the play group from the current live status, and if a simulation result is stored for the
 * match it shows that score on a disabled simulation button. A simulation goes through a confirm
 * box, then OnStartSimulation, then OnSimulationFinish, which stores the score and switches to the
 * match result sub-scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TodayMatchPredictDetailUI : UIBase
{
    #region Variable
    [SerializeField]
    private Unit.UnitStringUI stringUI = null;
    [SerializeField]
    private Lorrotix.UI.UILabel label_MatchTime = null;
    [SerializeField]
    private TeamInfo away = null;
    [SerializeField]
    private TeamInfo home = null;

    [SerializeField]
    private GameObject predictStateGroup = null;
    [SerializeField]
    private GameObject playStateGroup = null;

    [SerializeField]
    private TeamScore awayScore = null;
    [SerializeField]
    private TeamScore homeScore = null;

    [SerializeField]
    private Button button_Simulation = null;
    [SerializeField]
    private Text text_ButtonName = null;

    public SetInfo setInfo = null;

    public Action<int> onPlay = null;
    public Action<int> onSimulation = null;
    #endregion

    #region Static
    /// <summary>
    /// Init has to run before Apply because it creates setInfo. The callbacks are set in between so
    /// they are in place before any button can fire. Resource 14022 is loaded only when no instance
    /// exists.
    /// </summary>
    public static void Open(int matchNumber, Action<int> onPlay, Action<int> onSimulation)
    {
        TodayMatchPredictDetailUI ui = MainUI.GetUI<TodayMatchPredictDetailUI>(UI.TodayMatchPredictDetailUI);
        if (null == ui)
        {
            ui = MainUI.ActiveUI<TodayMatchPredictDetailUI>(UI.TodayMatchPredictDetailUI, new UIResc(14022), 500, false, false);
        }

        if (null != ui)
        {
            ui.SetActive(true);
            ui.Init();
            ui.onPlay = onPlay;
            ui.onSimulation = onSimulation;
            ui.Apply(matchNumber);
        }
    }

    public static void Close()
    {
        MainUI.InactiveUI<TodayMatchPredictDetailUI>(UI.TodayMatchPredictDetailUI);
    }
    #endregion

    #region Override_Func
    /// <summary>
    /// Closes the popup through the static Close and returns true to the caller.
    /// </summary>
    public override bool Shuts()
    {
        Close();

        return true;
    }

    /// <summary>
    /// setInfo is created once and reused across opens; it holds only matchNumber, which Apply
    /// overwrites.
    /// </summary>
    public override void Init()
    {
        base.Init();

        if (null == setInfo)
        {
            setInfo = new SetInfo();
        }

        if (null != stringUI)
        {
            stringUI.Init();
        }
    }
    #endregion

    #region Func
    /// <summary>
    /// Both state groups are hidden first so that afterwards only the one matching the current
    /// status is shown.
    /// </summary>
    public void Apply(int matchNumber)
    {
        UIUtil.SetActive(predictStateGroup, false);
        UIUtil.SetActive(playStateGroup, false);

        // matchNumber must be set before any setInfo property is read, because each one looks up
        // its data by it.
        setInfo.matchNumber = matchNumber;

        TodayModeUtility.SetMatchTime(label_MatchTime, setInfo.matchInfo);

        // The detail info, match info and predict rates are read without null checks, so the match
        // must exist in both the match manager and the detail manager.
        away.Apply(setInfo.matchDetailInfo.away, setInfo.matchInfo.away, setInfo.matchInfo.awayPredictRate);
        home.Apply(setInfo.matchDetailInfo.home, setInfo.matchInfo.home, setInfo.matchInfo.homePredictRate);

        // Only the Predictable status shows the predict group; every other live status shows the
        // play group.
        if (Today.LiveMatchStatus.Predictable == setInfo.liveMatchStatus)
        {
            UIUtil.SetActive(predictStateGroup, true);
        }
        else
        {
            UIUtil.SetActive(playStateGroup, true);
        }

        Today.TodayLiveMatchSimulationResult result;
        // A result stored for this match at the current server time means the simulation has
        // already run, so its outcome replaces the button text and the button is disabled. Without
        // a stored result the button stays enabled and shows its default text.
        if (true == DataCenter.Inst.todayMgr.live.matchSimulationMgr.GetData(DataCenter.Inst.todayMgr.state.serverTime, setInfo.matchNumber, out result))
        {
            int winTeamTID = 0;

            if (result.awayScore != result.homeScore) // 무승부가 아닐 때만 승리 팀을 체크
            {
                // The scores differ here, so this acts as a strict less-than. Away 2 and home 5
                // gives the home team TID, and away 4 and home 1 gives the away team TID.
                winTeamTID = result.awayScore <= result.homeScore ? setInfo.homeTeamTID : setInfo.awayTeamTID;
            }

            if (0 == winTeamTID) // 무승부
            {
                UIUtil.SetText(text_ButtonName, Manage.Utility.GetStringFormat(972062, result.awayScore, result.homeScore));
            }
            else // 승리 팀.
            {
                UIUtil.SetText(text_ButtonName, Manage.Utility.GetStringFormat(972061, Manage.Utility.GetTeamNameFromTeamTID(winTeamTID, false, true), result.awayScore, result.homeScore));
            }

            UIUtil.SetButtonEnabled(button_Simulation, false);
        }
        else
        {
            UIUtil.SetButtonEnabled(button_Simulation, true);
            UIUtil.SetText(text_ButtonName, 972060);
        }
    }

    public void OnClose()
    {
        Close();
    }

    public void OnClickRosterList()
    {
        // Opens the lineup popup for this match's two teams, using their team TIDs from the detail
        // info.
        TodayMatchLineupPopupUI.Open(setInfo.awayTeamTID, setInfo.homeTeamTID);
    }

    /// <summary>
    /// Does nothing if Open was given no onPlay callback; otherwise hands the callback the current
    /// match number.
    /// </summary>
    public void OnClickPlay()
    {
        if (null != onPlay)
        {
            onPlay(setInfo.matchNumber);
        }
    }

    /// <summary>
    /// The simulation starts only after the user confirms, and OnSimulation receives the message
    /// box result.
    /// </summary>
    public void OnClickSimulation()
    {
        MessageBoxUI.Open(MsgType.OkCancel
                        , OnSimulation
                        , Manage.Utility.GetString(972063));
    }

    /// <summary>
    /// Any result other than Ok does nothing. Both sides are named AI with emblem 0; the away side
    /// uses a fixed user ID of 1 and the home side uses the player's account ID. OnSimulationFinish
    /// is passed as the completion callback.
    /// </summary>
    private void OnSimulation(MsgID msgID)
    {
        if (msgID == MsgID.Ok)
        {
            TodayModeUtility.OnStartSimulation(OnSimulationFinish
                                         , new TodayModeUtility.BaseUserTeamProperty(setInfo.awayUserID, "AI", setInfo.awayTeamTID, 0)
                                         , setInfo.awayRoster
                                         , FieldType.Away
                                         , setInfo.awayStartPitcherTID
                                         , new TodayModeUtility.BaseUserTeamProperty(setInfo.homeUserID, "AI", setInfo.homeTeamTID, 0)
                                         , setInfo.homeRoster
                                         , FieldType.Home
                                         , setInfo.homeStartPitcherTID);
        }
    }

    /// <summary>
    /// Saves the final score from the match data manager's game result under this match number,
    /// which lets a later Apply find it and show it on a disabled button. It then switches the
    /// scene to the match result sub-scene, but only when the current scene is a TodayModeScene.
    /// </summary>
    public void OnSimulationFinish()
    {
        DataCenter.Inst.todayMgr.live.matchSimulationMgr.SetData(setInfo.matchNumber, DataCenter.Inst.todayMgr.live.matchDataMgr.gameResult.awayScore, DataCenter.Inst.todayMgr.live.matchDataMgr.gameResult.homeScore);

        TodayModeScene todayModeScene = AppScene.scene as TodayModeScene;
        if (null != todayModeScene)
        {
            todayModeScene.sceneMgr.Change(TodayModeSubScene.Type.MatchResult, true);
        }
    }
    #endregion

    #region InnerClass
    /// <summary>
    /// Holds only the match number; every other value is read from the live managers or UserInfo on
    /// each access.
    /// </summary>
    public class SetInfo
    {
        public int matchNumber = 0;

        public Today.LiveMatchPredictData predictInfo
        {
            get
            {
                return DataCenter.Inst.todayMgr.live.matchPredictMgr.Get(matchNumber);
            }
        }

        public Today.MatchInfo matchInfo
        {
            get
            {
                return DataCenter.Inst.todayMgr.live.matchMgr.Get(matchNumber);
            }
        }

        public Today.MatchDetailInfo matchDetailInfo
        {
            get
            {
                return DataCenter.Inst.todayMgr.live.matchDetailInfoMgr.Get(matchNumber);
            }
        }

        /// <summary>
        /// Returns 0 when no detail info exists for the match.
        /// </summary>
        public int awayTeamTID
        {
            get
            {
                return (null != matchDetailInfo) ? matchDetailInfo.away.teamID : 0;
            }
        }

        public int awayUserID
        {
            get
            {
                return 1;
            }
        }

        public int homeTeamTID
        {
            get
            {
                return (null != matchDetailInfo) ? matchDetailInfo.home.teamID : 0;
            }
        }

        public int homeUserID
        {
            get
            {
                return Singleton<UserInfo>.Inst.accountID;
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
        /// Returns an empty list if the detail info, the away team or its roster is missing. A new
        /// list and new cards are built on every read, and homeRoster works the same way for the
        /// home side.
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
        /// Reads the global live state rather than anything tied to matchNumber, so every match
        /// shows the same status.
        /// </summary>
        public Today.LiveMatchStatus liveMatchStatus
        {
            get
            {
                return DataCenter.Inst.todayMgr.state.currState;
            }
        }
    }

    /// <summary>
    /// Fills one side's panel; Apply sets the pitcher, record, name, emblem, predict rate and
    /// recent results in that order.
    /// </summary>
    [Serializable]
    public class TeamInfo
    {
        [SerializeField]
        private Lorrotix.UI.UISprite sprite_TeamEmblem = null;
        [SerializeField]
        private Lorrotix.UI.UILabel label_TeamName = null;
        [SerializeField]
        private Lorrotix.UI.UILabel label_PitcherInfo = null;
        [SerializeField]
        private Lorrotix.UI.UILabel label_WDL = null;
        [SerializeField]
        private Lorrotix.UI.UILabel label_AVG = null;
        [SerializeField]
        private Lorrotix.UI.UILabel label_ERA = null;
        [SerializeField]
        private Lorrotix.UI.UISprite[] sprite_NearestRecord = new Lorrotix.UI.UISprite[5];
        [SerializeField]
        private Lorrotix.UI.UILabel label_PredictRate = null;
        [SerializeField]
        private Slider slider_PredictGauge = null;

        #region Func
        public void Apply(Today.TeamDetailInfo detailInfo, Today.TeamInfo info, float predictRate)
        {
            SetStartPitcher(info);
            SetRecord(detailInfo);
            SetTeamName(info.teamID);
            SetTeamEmblem(info.teamID);
            SetPredict(predictRate);
            SetNearestRecord(detailInfo);
        }

        /// <summary>
        /// predictRate is a fraction. The slider gets it as is, and the label shows it times 100
        /// with two decimals, so 0.4567 becomes 45.67%.
        /// </summary>
        public void SetPredict(float predictRate)
        {
            float totalPredictRate = predictRate * 100f;
            UIUtil.SetText(label_PredictRate, string.Format("{0}%", totalPredictRate.ToString("0.00")));
            slider_PredictGauge.value = predictRate;
        }

        /// <summary>
        /// The text is set only when the record table has the pitcher; baseRecord index 10 is shown
        /// with two decimals.
        /// </summary>
        public void SetStartPitcher(Today.TeamInfo info)
        {
            PlayerBaseRecordData playerBaseData = PlayerBaseRecordTBL.GetData(info.startPitcherID);
            if (null != playerBaseData)
            {
                UIUtil.SetText(label_PitcherInfo, Manage.Utility.GetStringFormat(972015, Manage.Utility.GetPlayerNameText(info.startPitcherID)
                                                                                       , playerBaseData.baseRecord[10].ToString("0.00")));
            }
        }

        /// <summary>
        /// AVG is shown with three decimals and ERA with two, so 0.2846 becomes 0.285 and 3.5
        /// becomes 3.50.
        /// </summary>
        public void SetRecord(Today.TeamDetailInfo info)
        {
            UIUtil.SetText(label_WDL, Manage.Utility.GetStringFormat(972016, info.rank, info.win, info.tie, info.lose));
            UIUtil.SetText(label_AVG, info.AVG.ToString("0.000"));
            UIUtil.SetText(label_ERA, info.ERA.ToString("0.00"));
        }

        public void SetTeamName(int teamTID)
        {
            UIUtil.SetText(label_TeamName, Manage.Utility.GetTeamNameFromTeamTID(teamTID, false, false));
        }

        /// <summary>
        /// The emblem is left unchanged when the team has no resource entry.
        /// </summary>
        public void SetTeamEmblem(int teamTID)
        {
            TeamResourceData resourceData = TeamResourceTBL.GetData(teamTID);
            if (null != resourceData)
            {
                UIUtil.SetImage(sprite_TeamEmblem, Manage.Utility.GetAtlasTeamMark430(), resourceData.emblem_430);
            }
        }

        /// <summary>
        /// Each recent result goes to the sprite with the same index. sprite_NearestRecord must
        /// therefore have at least as many entries as nearestRecords; the array starts with 5
        /// slots.
        /// </summary>
        public void SetNearestRecord(Today.TeamDetailInfo detailInfo)
        {
            for (int i = 0; i < detailInfo.nearestRecords.Length; ++i)
            {
                TodayModeUtility.SetWDLImage(sprite_NearestRecord[i], detailInfo.nearestRecords[i]);
            }
        }
        #endregion
    }

    [Serializable]
    public class TeamScore
    {
        [SerializeField]
        private Lorrotix.UI.UILabel text_TotalScore = null;
        [SerializeField]
        private Text text_TeamName = null;
        [SerializeField]
        private Image image_Attack = null;
        [SerializeField]
        private Text[] text_Score = null;
        [SerializeField]
        private Text text_Runs = null;
    }
    #endregion
}
