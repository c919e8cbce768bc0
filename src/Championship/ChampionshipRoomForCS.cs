using UnityEngine;
using System;
using Manage;
using System.Collections.Generic;
using System.Linq;

namespace Championship
{
    /// <summary>
    /// Holds a round timetable as round number plus start time in OADate days; entries keep
    /// insertion order until Sort is called.
    /// </summary>
    public class RoomTimeTable
    {
        /// <summary>
        /// roundNo : 라운드 번호.
        /// OADate : OADate. 일수.
        /// </summary>
        internal class Time
        {
            public int roundNo;
            public Double OADate;

            public Time(int roundNo, Double OADate)
            {
                this.roundNo = roundNo;
                this.OADate = OADate;
            }
        }

        List<Time> lstTimeTables;

        public RoomTimeTable()
        {
            lstTimeTables = new List<Time>();
        }

        /// <summary>
        /// 시간표 갯수.
        /// </summary>
        public int Count
        {
            get
            {
                return lstTimeTables.Count;
            }
        }

        /// <summary>
        /// 라운드넘버를 읽어온다. (인덱서)
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public int this[int i]
        {
            get
            {
                // An out-of-range index yields round 0 instead of throwing, so callers cannot tell
                // a missing entry from a real round 0.
                if (0 > i || i >= lstTimeTables.Count)
                {
                    return 0;
                }

                return lstTimeTables[i].roundNo;
            }
        }

        /// <summary>
        /// 시간표를 추가한다.
        /// </summary>
        /// <param name="roundNo"></param>
        /// <param name="OADate"></param>
        public void Add(int roundNo, Double OADate)
        {
            lstTimeTables.Add(new Time(roundNo, OADate));
        }

        /// <summary>
        /// 시간을 가져온다.
        /// </summary>
        /// <param name="roundNo"></param>
        /// <returns></returns>
        public DateTime Get(int roundNo)
        {
            // Linear scan that returns the first entry with this round number, so a duplicate
            // round number is never reached.
            foreach (var time in lstTimeTables)
            {
                if (time.roundNo == roundNo)
                {
                    return DateTime.FromOADate(time.OADate);
                }
            }

            // DateTime.MinValue means the round number is not in the table.
            return DateTime.MinValue;
        }

        /// <summary>
        /// 정렬하기.
        /// </summary>
        public void Sort()
        {
            // Orders by start time, not by round number, so the indexer afterwards walks rounds in
            // chronological order.
            lstTimeTables.Sort(Sorting);
        }

        /// <summary>
        /// 정렬 방식 Comparison
        /// </summary>
        private int Sorting(Time lhs, Time rhs)
        {
            if (lhs.OADate < rhs.OADate)
            {
                return -1;
            }
            else if (lhs.OADate > rhs.OADate)
            {
                return 1;
            }

            return 0;
        }

        public void Clear()
        {
            lstTimeTables.Clear();
        }
    }

    /// <summary>
    /// Room settings and live state; the constructor builds every nested object so Clear and
    /// UpdateRoomState never meet null parts.
    /// </summary>
    public class RoomInfo
    {
        /// <summary>
        /// 생성자.
        /// </summary>
        public RoomInfo()
        {
            rewards = new Reward();
            manager = new User();
            timeTables = new RoomTimeTable();
            tryout = new Tryout();
            limits = new Limit();
        }

        ExpireTimer _remainTimer = new ExpireTimer();
        /// <summary>
        /// 방번호.
        /// </summary>
        public int roomID { get; set; }
        /// <summary>
        /// 방제.
        /// </summary>
        public String roomName { get; set; }
        /// <summary>
        /// 방 비밀번호.
        /// </summary>
        public int password { get; set; }
        /// <summary>
        /// 비밀방 여부.
        /// </summary>
        public bool isSecret { get; set; }
        /// <summary>
        /// 대회타입. 토너먼트/토너먼트+예선리그.
        /// </summary>
        public ChampMode champType { get; set; }
        /// <summary>
        /// 대회상태.
        /// </summary>
        public ChampState champState { get; set; }
        /// <summary>
        /// 방 상태.
        /// </summary>
        public RoomState roomState { get; set; }
        /// <summary>
        /// 시합 라운드번호.
        /// </summary>
        public int roundNo { get; set; }
        /// <summary>
        /// 시합 16강~2강. 8강 엔트리 대회면 1~8.
        /// 계산 방법은? Mathf.Pow(2, (총라운드 - 시합진행라운드) + 1 )
        /// 예) 8강일때, Mathf.Pow(2, (3 - 1) + 1 ) = 8. 
        /// </summary>
        public int roundOf { get; set; }
        /// <summary>
        /// 입장인원.
        /// </summary>
        public int memberCount { get; set; }
        /// <summary>
        /// 방 입장여부.
        /// </summary>
        public bool isJoinRoom { get; set; }
        /// <summary>
        /// 시작까지 남은 초.
        /// </summary>
        public int remainSec
        {
            // Restarts the countdown timer, so reading remainSec later gives the seconds still
            // left rather than the value that was set.
            set
            {
                _remainTimer.Active(value);
            }
            get
            {
                return (int)_remainTimer.totalSeconds;
            }
        }
        /// <summary>
        /// 남은 시간 타이머 객체.
        /// </summary>
        public ExpireTimer remainTimer
        {
            get { return _remainTimer; }
        }
        /// <summary>
        /// 대기상태인지 여부.
        /// </summary>
        public bool isWaiting
        {
            get
            {
                return (roomState == RoomState.StartWait || roomState == RoomState.Recruit);
            }
        }

        /// <summary>
        /// 시합중인지 여부.
        /// </summary>
        public bool isPlaying
        {
            get
            {
                return (roomState == RoomState.PlayReady || roomState == RoomState.PlaySingle || roomState == RoomState.PlayBlock);
            }
        }

        /// <summary>
        /// 시작까지 남은 시간.
        /// </summary>
        public int startReadyTerm { get; set; }
        /// <summary>
        /// 최소 인원.
        /// </summary>
        public int minMemberCount { get; set; }
        /// <summary>
        /// 최대 인원.
        /// </summary>
        public int maxMemberCount { get; set; }
        /// <summary>
        /// 총 라운드.
        /// </summary>
        public int totalRoundNo { get; set; }
        /// <summary>
        /// 총 라운드.
        /// </summary>
        public int totalRoundOf { get; set; }
        /// <summary>
        /// 총 회차.
        /// </summary>
        public int inning { get; set; }
        /// <summary>
        /// 대결 종류.
        /// </summary>
        public Match.PlayType versusKind { get; set; }
        /// <summary>
        /// 라운드 시간.
        /// </summary>
        public int roundTime { get; set; }
        /// <summary>
        /// 단일전전체 시작시각(OADate).
        /// </summary>
        public int playSingleTerm { get; set; }
        /// <summary>
        /// 블록전전체 시작시각(OADate).
        /// </summary>
        public int playBlockTerm { get; set; }
        /// <summary>
        /// 참가비 비용.
        /// </summary>
        public long joinFee { get; set; }
        /// <summary>
        /// 참가비 비용 종류.
        /// </summary>
        public MoneyType joinFeeType { get; set; }

        /// <summary>
        /// 로스터 종류.
        /// </summary>
        public RosterType useRoster { get; set; }
        /// <summary>
        /// 지정 팀 그룹코드.
        /// </summary>
        public int rosterGroupTID { get; set; }
        /// <summary>
        /// 라운드 시간표
        /// </summary>
        public RoomTimeTable timeTables { get; set; }
        /// <summary>
        /// 제한조건들.
        /// </summary>
        public Limit limits { get; set; }
        /// <summary>
        /// 상금들.
        /// </summary>
        public Reward rewards { get; set; }
        /// <summary>
        /// 체험판.
        /// </summary>
        public Tryout tryout { get; set; }
        /// <summary>
        /// 매니저.
        /// </summary>
        public User manager { get; set; }

        #region 방 option data.
        /// <summary>
        /// 회차 데이터.
        /// </summary>
        public ChampionshipInningOptionData inningData { get; set; }
        /// <summary>
        /// 참가인원 데이터.
        /// </summary>
        public ChampionshipEntryOptionData entryData { get; set; }
        /// <summary>
        /// 참가비 옵션 데이터.
        /// </summary>
        public ChampionshipCostOptionData costData { get; set; }
        /// <summary>
        /// 로스터 옵션 데이터.
        /// </summary>
        public ChampionshipPlayerTypeOptionData rosterData { get; set; }
        #endregion

        /// <summary>
        /// 방정보 초기화.
        /// </summary>
        public void Clear()
        {
            roomID = 0;
            roomName = null;
            password = 0;
            isSecret = false;
            champType = ChampMode.None;
            champState = ChampState.None;
            roomState = RoomState.None;
            roundNo = 0;
            roundOf = 0;
            memberCount = 0;
            isJoinRoom = false;
            // Setting zero restarts the timer with no time left.
            remainSec = 0;

            // 옵션 정보.
            startReadyTerm = 0;
            minMemberCount = 0;
            maxMemberCount = 0;
            totalRoundNo = 0;
            totalRoundOf = 0;
            inning = 0;            
            playSingleTerm = 0;
            playBlockTerm = 0;
            joinFee = 0;
            // Max is used here as the "no fee type" value, because the reset uses it in place of
            // None.
            joinFeeType = MoneyType.Max;
            useRoster = RosterType.None;

            // Recreates a nulled manager first so that Reset below always runs on a live object.
            if(manager == null)
            {
                manager = new User();
            }

            if(manager != null)
            {
                manager.Reset();
            }

            if(timeTables == null)
            {
                timeTables = new RoomTimeTable();
            }

            if(timeTables != null)
            {
                timeTables.Clear();
            }

            if(tryout == null)
            {
                tryout = new Tryout();
            }

            if(tryout != null)
            {
                tryout.Clear();
            }
        }

        /// <summary>
        /// 방옵션 엔트리 대회 토너먼트로 변경. 옵션 변경.
        /// </summary>
        /// <param name="entryTID"></param>
        /// <returns></returns>
        public bool EntryOptionDownGrade(int entryTID)
        {
            // Zero and the current entry TID both return false and leave every field untouched.
            if (entryTID == 0)
            {
                return false;
            }

            if (entryData.TID == entryTID)
            {
                return false;
            }

            // Replaces the option with the table row for the new TID; a null row would throw on
            // the next line.
            entryData = ChampionshipEntryOptionTBL.GetData(entryTID);
            minMemberCount = entryData.entryMin;
            maxMemberCount = entryData.entryMax;
            totalRoundNo = entryData.maxRound;
            // Passing the total round as the current round gives 2^1 = 2, so totalRoundOf is
            // always 2 whatever the round count.
            totalRoundOf = Utility.GetRoundof(totalRoundNo, totalRoundNo);
            // For example, roundNo 1 of 3 gives 2^(3-1+1) = 8.
            roundOf = Utility.GetRoundof(roundNo, totalRoundNo);
            // The entry change can move the room to another state, so it is derived again from the
            // new values.
            UpdateRoomState();

            return true;
        }

        /// <summary>
        /// 방참가자가 매니저인지.
        /// </summary>
        /// <param name="accountID"></param>
        /// <returns></returns>
        public bool IsManager(int accountID)
        {
            if (manager == null)
            {
                return false;
            }

            return manager.accountID == accountID;
        }

        /// <summary>
        /// 방 상태값 갱신하기.
        /// </summary>
        /// <returns></returns>
        public bool UpdateRoomState()
        {
            // Maps the championship phase and the seconds left onto a room state; returns true
            // only when that state changed.
            RoomState prevState = this.roomState;

            switch (this.champState)
            {
                case ChampState.Wait:
                    {
                        // Recruiting continues while more time is left than the start-ready term;
                        // once the countdown reaches the term the room waits to start.
                        if (startReadyTerm < remainSec)
                        {
                            roomState = RoomState.Recruit;
                        }
                        else
                        {
                            roomState = RoomState.StartWait;
                        }
                    }
                    break;

                case ChampState.Tryout:
                    {
                        // A countdown at or above the block term means tryout play; below it, the
                        // tryout block stage.
                        if (playBlockTerm <= remainSec)
                        {
                            roomState = RoomState.TryoutPlay;
                        }
                        else
                        {
                            roomState = RoomState.TryoutBlock;
                        }
                    }
                    break;

                case ChampState.Tournament:
                    {
                        // With the same countdown, the single-match term is checked before the
                        // block term. For example, single 600 and block 300: 700 s left gives
                        // PlayReady, 400 s gives PlaySingle and 100 s gives PlayBlock.
                        if (playSingleTerm <= remainSec)
                        {
                            roomState = RoomState.PlayReady;
                        }
                        else
                        {
                            if (playBlockTerm <= remainSec)
                            {
                                roomState = RoomState.PlaySingle;
                            }
                            else
                            {
                                roomState = RoomState.PlayBlock;
                            }
                        }
                    }
                    break;

                case ChampState.TryoutReward:
                    {
                        roomState = RoomState.TryoutReward;
                    }
                    break;

                case ChampState.Reward:
                    {
                        roomState = RoomState.Reward;
                    }
                    break;

                case ChampState.End:
                    {
                        roomState = RoomState.End;
                    }
                    break;

                default:
                    // An unhandled phase, None included, clears the room state.
                    roomState = RoomState.None;
                    break;
            }

            return (prevState != roomState);
        }
    }
}
