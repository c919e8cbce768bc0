/*
 * Scene UI for live match prediction. SetInfo reads live data from the shared data centre on every
 * access and keeps a TempPredictList of the user's unsent picks. isModified compares those picks
 * with the stored predictions. Init must run before Apply, because it creates SetInfo and clears
 * the picks. Apply sets the date and the page scroller, then shows either the active page when
 * matches exist or the inactive group when there are none. Update refreshes the state label and
 * remaining time every frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Lorrotix.UI;

//라이브 경기 예측 씬
public class TodayModeMatchPredictSceneUI : UIBase
{
    [SerializeField] private Unit.UnitStringUI stringUI = null;

    [SerializeField] private TodayModeMatchPredictActivePageUI activePageUI = null;

    [SerializeField] private GameObject inActiveGroup = null;

    [SerializeField] private TimeState timeState = null;

    [SerializeField] private Unit.UnitLoopScrollUI loopScroll = null;

    [SerializeField] private UILabel label_TodayDate = null;

    [Serializable]
    public class TimeState
    {
        [SerializeField] private UILabel label_State = null;
        [SerializeField] private UILabel label_RemainTime = null;

        public void Apply(Today.LiveMatchStatus status, ExpireTimer remainTimer)
        {
            TodayModeUtility.SetTimeStatus(label_State, status);

            // RestDay and MatchProgress hide the remaining time; every other status shows it and
            // passes in the timer.
            if(status == Today.LiveMatchStatus.RestDay || status == Today.LiveMatchStatus.MatchProgress)
            {
                UIUtil.SetActive(label_RemainTime, false);
            }
            else
            {
                UIUtil.SetActive(label_RemainTime, true);
                TodayModeUtility.SetReaminTime(label_RemainTime, remainTimer);
            }
        }
    }

    /// <summary>
    /// Holds the unsent picks, with at most one entry per match number; entries are added in the
    /// order first picked.
    /// </summary>
    public class TempPredictList
    {
        public List<Today.LiveMatchPredictData> list;

        public Today.LiveMatchPredictData this[int idx]
        {
            get
            {
                // Returns null for an out-of-range index or a missing list, instead of throwing.
                if (null != list && -1 < idx && idx < list.Count)
                    return list[idx];

                return null;
            }
        }

        public int predictCount => null == list? 0 : list.Count;

        public void Initialize(SetInfo setInfo)
        {
            // The same list is reused and emptied, so re-initialising throws away any unsent
            // picks.
            if(null == list)
                list = new List<Today.LiveMatchPredictData>();

            list.Clear();
        }

        public bool IsContains(int matchNumber, ref Today.LiveMatchPredictData predictData)
        {
            // Linear search that returns the first entry with this match number. predictData is
            // left unchanged when nothing matches.
            foreach (Today.LiveMatchPredictData pData in list)
            {
                if (pData.matchNumber == matchNumber)
                {
                    predictData = pData;
                    return true;
                }
            }

            return false;
        }

        public void Clear()
        {
            // Needs Initialize to have created the list first.
            list.Clear();
        }

        /// <summary>
        /// An existing entry is updated in place. For example, Set(2, 10) followed by Set(2, 20)
        /// leaves a single entry for match 2 with team 20.
        /// </summary>
        public void Set(int matchNumber, int teamTID)
        {
            Today.LiveMatchPredictData pData = null;
            if (IsContains(matchNumber, ref pData))
            {
                pData.predictTeamID = teamTID;
            }
            else
            {
                Add(matchNumber, teamTID);
            }
        }

        private void Add(int matchNumber, int teamTID)
        {
            // When the list has not been created, the pick is dropped without any error.
            if(null != list)
                list.Add(new Today.LiveMatchPredictData()
                {
                    matchNumber = matchNumber,
                    predictTeamID = teamTID,
                });
        }
    }

    public class SetInfo
    {
        public TempPredictList tempPredictList;

        /// <summary>
        /// These properties read live state on every access rather than keeping a copy.
        /// </summary>
        public DataCenter.TodayModeManager todayMgr => DataCenter.Inst.todayMgr;
        public Today.LivePredictionData liveMatchData => DataCenter.Inst.todayMgr.live;
        public Today.StateData stateData => todayMgr.state;

        public int matchCount => liveMatchData.matchMgr.dic.Count;
        public int predictCount => liveMatchData.matchPredictMgr.predictCount;

        public bool isMatchEmpty => 0 >= matchCount? true : false;

        /// <summary>
        /// True when any unsent pick has no stored prediction or a different team. For example, if
        /// match 1 is stored as team 10, a pick of team 10 gives false, while a pick of team 0
        /// gives true.
        /// </summary>
        public bool isModified
        {
            get
            {
                for(int i = 0; i < tempPredictList.predictCount; i++)
                {
                    if (null != tempPredictList[i])
                    {
                        Today.LiveMatchPredictData matchPredictData = liveMatchData.matchPredictMgr.Get(tempPredictList[i].matchNumber);
                        if (null == matchPredictData || matchPredictData.predictTeamID != tempPredictList[i].predictTeamID)
                            return true;
                    }
                }

                return false;
            }
        }

        public void Initialize()
        {
            if(null == tempPredictList)
                tempPredictList = new TempPredictList();

            tempPredictList.Initialize(this);
        }

        public Today.MatchInfo GetMatchInfo(int matchID)
        {
            return liveMatchData.Get<Today.MatchInfo>(matchID);
        }

        public Today.LiveMatchPredictData GetPredictInfo(int matchID)
        {
            return liveMatchData.Get<Today.LiveMatchPredictData>(matchID);
        }

        /// <summary>
        /// Unknown match IDs are ignored. Field 0 stores team 0, field 1 or lower picks the away
        /// team, and field 2 or higher picks the home team.
        /// </summary>
        public void SetPredict(int matchID, int field)
        {
            Today.MatchInfo matchInfo = GetMatchInfo(matchID);
            if(null != matchInfo)
            {
                if (field == 0)
                    tempPredictList.Set(matchID, 0);
                else
                    tempPredictList.Set(matchID, field <= 1 ? matchInfo.away.teamID : matchInfo.home.teamID);
            }
        }
    }
    public SetInfo setInfo;

    public TodayModeMatchPredictActivePageUI.submitDelegate onPredict;
    public Action onSubmit;
    public Action<int> onMatchDetailInfo;

    public override void Init()
    {
        base.Init();

        UIUtil.SetActive(inActiveGroup, false);
        activePageUI.Init();

        if (setInfo == null)
            setInfo = new SetInfo();

        // This runs on every Init, so picks from an earlier visit are cleared.
        setInfo.Initialize();

        if (null != stringUI)
            stringUI.Init();
    }

    public override void Clear()
    {
        base.Clear();
    }

    public void Apply()
    {
        // Both groups are hidden first so that at most one is shown afterwards; if activePageUI is
        // missing while matches exist, neither is shown.
        UIUtil.SetActive(activePageUI, false);
        UIUtil.SetActive(inActiveGroup, false);

        SetTodayDate(setInfo.stateData.serverTime);

        if (null != activePageUI && !setInfo.isMatchEmpty)
        {
            UIUtil.SetActive(activePageUI, true);
            activePageUI.onPredict = OnPredict;
            activePageUI.onSubmit = OnSubmit;
            activePageUI.onDetailInfo = OnDetailInfo;
            activePageUI.Apply(setInfo);
        }

        if(null != inActiveGroup && setInfo.isMatchEmpty)
            UIUtil.SetActive(inActiveGroup, true);
    }

    public void SetTodayDate(DateTime serverTime)
    {
        // The date is formatted as the last two digits of the year, then the month and day each
        // zero-padded, separated by dots; this assumes a four-digit year.
        string todayDate = string.Format("{0}.{1}.{2}", serverTime.Year.ToString().Substring(2, 2), serverTime.Month.ToString("00"), serverTime.Day.ToString("00"));
        UIUtil.SetText(label_TodayDate, todayDate);

        // The page scroller is initialised again on every Apply, then its page is reset.
        if (null != loopScroll)
        {
            loopScroll.Init();
            loopScroll.Apply(2, true);
            loopScroll.ChangePage(1);
        }
        loopScroll.ResetPage();
    }

    private void Update()
    {
        // Runs every frame and needs setInfo, which Init creates.
        timeState.Apply(setInfo.stateData.currState, setInfo.stateData.remainTimer);
    }

    private bool OnPredict(int matchID, int fieldType)
    {
        // With no handler, the result is true, which enables submit.
        return null != onPredict ? onPredict(matchID, fieldType) : true;
    }

    private void OnSubmit()
    {
        if (null != onSubmit)
            onSubmit();
    }

    private void OnDetailInfo(int matchNumber)
    {
        if (null != onMatchDetailInfo)
            onMatchDetailInfo(matchNumber);
    }

    public void OnOpenRewardPopup()
    {
        TodayMatchRewardListPopupUI.Open();
    }
}
