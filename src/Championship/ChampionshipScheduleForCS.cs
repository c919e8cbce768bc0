/*
 * Holds the championship bracket and its entrants on the client, plus helpers that turn round
 * numbers into bracket sizes, rank types and display strings. RoundMatch stores one pairing by
 * seed numbers. Round collects the matches of one round number, and Schedule collects rounds and
 * resolves a match by round number and then match number, so a match is only reachable after it is
 * added to a Round that is itself added to the Schedule. User, Record and UserList keep the
 * entrants, looked up by account ID, by seed or as the local account. Team applies and removes
 * equipment and head coach buffs on its main roster, and Utility checks that roster against lineup
 * limits.
 */
using Manage;
using System;
using System.Collections.Generic;

namespace Championship
{
    /// <summary>
    /// 드로우 기록.
    /// </summary>
    public class DrawRecord
    {
        public DrawRecord()
        { }
    }

    /// <summary>
    /// 라운드별 한 매치의 정보.
    /// </summary>
    public class RoundMatch
    {
        /// <summary>
        /// Leaves every property at its type default, so seeds, scores and winner start at zero and
        /// loseSeedNo reports 0 until a winner is applied.
        /// </summary>
        public RoundMatch()
        {
        }

        /// <summary>
        /// 라운드. 16강, 8강 등.
        /// </summary>
        public int roundNo { get; set; }
        /// <summary>
        /// 라운드별 매치 순번.
        /// </summary>
        public int matchNo { get; set; }
        /// <summary>
        /// 게임 진행상태.
        /// </summary>
        public MatchState matchState { get; set; }
        /// <summary>
        /// 게임 진행상태.
        /// </summary>
        public PlayState playState { get; set; }
        /// <summary>
        /// 참가자 1 시드 번호.
        /// </summary>
        public int topSeedNo { get; set; }
        /// <summary>
        /// 참가자 2 시드 번호.
        /// </summary>
        public int botSeedNo { get; set; }
        /// <summary>
        /// 스코어. 참가자 1
        /// </summary>
        public int topScore { get; set; }
        /// <summary>
        /// 스코어. 참가자 2
        /// </summary>
        public int botScore { get; set; }
        /// <summary>
        /// 승 시드번호.
        /// </summary>
        public int winSeedNo { get; set; }
        /// <summary>
        /// 드로우 종류.
        /// </summary>
        public DrawRecType drawType { get; set; }
        /// <summary>
        /// TOP 플레이어의 전적(점수)
        /// </summary>
        public int topRecord { get; set; }
        /// <summary>
        /// BOT 플레이어의 전적(점수)
        /// </summary>
        public int botRecord { get; set; }
        /// <summary>
        /// 내가 참여한 매치인지...
        /// </summary>
        public bool isUserMatch { get; set; }
        
        /// <summary>
        /// 게임종료 되었는지..?
        /// </summary>
        public bool isMatchEnd
        {
            get
            {
                // Becomes true once ApplyResult has run, or once an End state was copied or set;
                // Reset makes it false again by restoring Wait.
                return matchState == MatchState.End;
            }
        }

        /// <summary>
        /// 지는 시드번호.
        /// </summary>
        public int loseSeedNo
        {
            get
            {
                // A winSeedNo of zero or less means no winner has been recorded, so there is no
                // loser either.
                if (0 >= winSeedNo)
                {
                    return 0;
                }

                // Returns the seed on the other side of the winner: top 3, bottom 6 and winner 6
                // give 3. A winner that matches neither seed falls to the else branch and yields
                // topSeedNo.
                return winSeedNo == topSeedNo ? botSeedNo : topSeedNo;
            }
        }

        /// <summary>
        /// 리셋하기.
        /// </summary>
        public void Reset()
        {
            // Clears identity, seeds, scores and winner and sets matchState back to Wait, but
            // leaves playState, drawType, topRecord, botRecord and isUserMatch as they were.
            this.roundNo = 0;
            this.matchNo = 0;
            this.matchState = MatchState.Wait;
            this.topSeedNo = 0;
            this.botSeedNo = 0;
            this.topScore = 0;
            this.botScore = 0;
            this.winSeedNo = 0;
        }

        /// <summary>
        /// 다른 RoundMatch클래스에서 복제.
        /// </summary>
        /// <param name="roundMatch"></param>
        public void CopyTo(RoundMatch roundMatch)
        {
            // Despite the name, values flow from the argument into this instance; a null argument
            // leaves this instance unchanged.
            if (roundMatch == null)
            {
                return;
            }

            // Ten properties are copied; drawType, topRecord and botRecord are not, so draw data
            // set through ApplyDraw stays with the source object.
            this.roundNo = roundMatch.roundNo;
            this.matchNo = roundMatch.matchNo;
            this.matchState = roundMatch.matchState;
            this.playState = roundMatch.playState;
            this.topSeedNo = roundMatch.topSeedNo;
            this.botSeedNo = roundMatch.botSeedNo;
            this.topScore = roundMatch.topScore;
            this.botScore = roundMatch.botScore;
            this.isUserMatch = roundMatch.isUserMatch;
            this.winSeedNo = roundMatch.winSeedNo;
        }

        public void ApplyResult(int winSeedNo, int topScore, int botScore)
        {
            // Stores the winner and both scores in one step and marks the match as ended, which is
            // what isMatchEnd and loseSeedNo read; the winner is not checked against the two
            // seeds.
            this.winSeedNo = winSeedNo;
            this.topScore = topScore;
            this.botScore = botScore;
            this.matchState = MatchState.End;
        }

        public void ApplyDraw(DrawRecType drawType, int topRecord, int botRecord)
        {
            // Only the draw kind and the two records are stored; matchState is not touched, so
            // recording a draw does not by itself end the match.
            this.drawType = drawType;
            this.topRecord = topRecord;
            this.botRecord = botRecord;
        }
    }

    /// <summary>
    /// RoundMatch를 라운드별로 묶은 자료구조.
    /// </summary>
    public class Round
    {
        /// <summary>
        /// Matches in insertion order until one of the sort methods reorders them; created in the
        /// constructor and re-created by Add if it is ever null.
        /// </summary>
        List<RoundMatch> matches;
        public int roundNo { get; private set; }
        public int Count
        {
            get
            {
                // A null list counts as empty, which keeps the bounds test in Get valid.
                return (matches == null) ? 0 : matches.Count;
            }
        }
        public Round(int roundNo)
        {
            // The round number is fixed here and is the key that Schedule.Find and Schedule.Sort
            // use.
            this.roundNo = roundNo;
            matches = new List<RoundMatch>();
        }

        public RoundMatch this[int i]
        {
            get
            {
                // Goes through Get, so an index outside 0 to Count-1 yields null instead of
                // throwing.
                return Get(i);
            }
        }

        /// <summary>
        /// 매치에 대한 정보 추가하기.
        /// </summary>
        /// <param name="match"></param>
        /// <returns></returns>
        public RoundMatch Add(RoundMatch match)
        {
            // A null match is rejected and reported by returning null; otherwise the same instance
            // is returned so the caller can keep filling it.
            if (match == null)
            {
                return null;
            }
            if (matches == null)
            {
                matches = new List<RoundMatch>();
            }
            if (matches != null)
            {
                // There is no duplicate check on matchNo: a second match with the same number is
                // appended, and Find only ever returns the first one.
                matches.Add(match);
                return match;
            }

            return null;
        }

        /// <summary>
        /// 라운드매치넘버로 자료 찾기.
        /// </summary>
        /// <param name="matchNo"></param>
        /// <returns></returns>
        public RoundMatch Find(int matchNo)
        {
            // Linear scan in current list order; returns the first match whose matchNo equals the
            // argument, or null when none does.
            foreach (RoundMatch match in matches)
            {
                if (match.matchNo == matchNo)
                    return match;
            }

            return null;
        }

        /// <summary>
        /// 유저 관련 매치 찾기..
        /// </summary>
        /// <param name="userSeedNo"></param>
        /// <returns></returns>
        public RoundMatch FindUserMatch(int userSeedNo)
        {
            foreach (RoundMatch roundmatch in matches)
            {
                // The user's seed may sit on either side: for seed 5, a match with top 12 and
                // bottom 5 is found. The first such match in list order is returned.
                if (roundmatch.topSeedNo == userSeedNo || roundmatch.botSeedNo == userSeedNo)
                {
                    return roundmatch;
                }
            }

            return null;
        }

        /// <summary>
        /// 인덱스로 가져오기.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public RoundMatch Get(int index)
        {
            // Negative indexes and indexes at or past Count both return null.
            if (index < 0 || Count <= index)
                return null;

            return matches[index];
        }

        /// <summary>
        /// 모든 Match 제거하기.
        /// </summary>
        public void Clear()
        {
            if (matches != null)
            {
                // Only the matches are removed; roundNo stays, so the emptied Round can still be
                // found by its number.
                matches.Clear();
            }
        }

        /// <summary>
        /// RoundMatch자료들 정렬. 매치 번호 순으로.
        /// </summary>
        public void SortByMatchNo()
        {
            // List.Sort is not stable, so matches that share a matchNo may end up in either order
            // relative to each other.
            matches.Sort(SortByMatchNo);
        }

        /// <summary>
        /// RoundMatch자료들 정렬. 매치 번호 순으로 Comparison
        /// </summary>
        private int SortByMatchNo(RoundMatch lhs, RoundMatch rhs)
        {
            // Ascending by matchNo using explicit comparisons; equal numbers compare as 0.
            if (lhs.matchNo < rhs.matchNo)
            {
                return -1;
            }
            else if (lhs.matchNo > rhs.matchNo)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// 내가 참가한 것 상단에 배치.
        /// </summary>
        public void SortByUserMatch()
        {
            // Reorders in place; a later call to SortByMatchNo or Schedule.Sort undoes the
            // user-first placement.
            matches.Sort(SortByUserMatch);
        }

        /// <summary>
        /// 내가 참가한 것 상단에 배치. Comparison
        /// </summary>
        private int SortByUserMatch(RoundMatch lhs, RoundMatch rhs)
        {
            // The user's match is placed first.
            if (lhs.isUserMatch && !rhs.isUserMatch)
            {
                // A user match compared with a non-user match goes first, whatever the match
                // numbers.
                return -1;
            }
            else if (rhs.isUserMatch && !lhs.isUserMatch)
            {
                return 1;
            }

            // When both or neither are user matches, ascending matchNo decides: matches 1, 2 and 3
            // with the user in 3 end up as 3, 1, 2.
            if (lhs.matchNo < rhs.matchNo)
            {
                return -1;
            }
            else if (lhs.matchNo > rhs.matchNo)
            {
                return 1;
            }

            return 0;
        }
    }

    /// <summary>
    /// 전체 대진 관리할 클래스.
    /// </summary>
    public class Schedule
    {
        /// <summary>
        /// Rounds in insertion order until Sort orders them by roundNo.
        /// </summary>
        List<Round> rounds = new List<Round>();
        public Schedule()
        { }

        /// <summary>
        /// 라운드 갯수.
        /// </summary>
        public int Count
        {
            get
            {
                return (rounds == null) ? 0 : rounds.Count;
            }
        }

        /// <summary>
        /// add 하기.
        /// </summary>
        /// <param name="round"></param>
        public void Add(Round round)
        {
            // Neither null nor a repeated roundNo is rejected; with repeats, Find and FindMatch
            // only see the first Round holding that number.
            rounds.Add(round);
        }

        /// <summary>
        /// 인덱스로 가져오기.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Round Get(int index)
        {
            // Same bounds rule as Round.Get: indexes out of range return null.
            if (index < 0 || rounds.Count <= index)
            {
                return null;
            }

            return rounds[index];
        }

        /// <summary>
        /// 라운드번호로 검색하기.
        /// </summary>
        /// <param name="roundNo"></param>
        /// <returns></returns>
        public Round Find(int roundNo)
        {
            // Linear scan for the first Round whose roundNo matches; null if none.
            for(int i = 0; i < rounds.Count; i++)
            {
                if (rounds[i].roundNo == roundNo)
                {
                    return rounds[i];
                }
            }

            return null;
        }

        /// <summary>
        /// 정리하기.
        /// </summary>
        public void Clear()
        {
            if (rounds != null)
            {
                // Each Round is emptied before the list is cleared, so a Round still referenced
                // elsewhere also loses its matches.
                foreach (Round round in rounds)
                {
                    round.Clear();
                }
                rounds.Clear();
            }
        }

        /// <summary>
        /// 라운드번호, 매치번호로 검색하기.
        /// </summary>
        /// <param name="roundNo"></param>
        /// <param name="matchNo"></param>
        /// <returns></returns>
        public RoundMatch FindMatch(int roundNo, int matchNo)
        {
            Round round = Find(roundNo);
            // Two-step lookup, round by roundNo and then match by matchNo; a missing round and a
            // missing match both give null.
            return round != null ? round.Find(matchNo) : null;
        }

        /// <summary>
        /// 라운드에 참여한 나의 매치 정보 가져오기.
        /// </summary>
        /// <param name="userSeedNo"></param>
        /// <param name="roundNo"></param>
        /// <returns></returns>
        public RoundMatch FindUserMatch(int userSeedNo, int roundNo)
        {
            Round round = Find(roundNo);
            if (round == null)
            {
                return null;
            }

            // Null when the round is missing or when the seed appears in none of its matches.
            return round.FindUserMatch(userSeedNo);
        }

        /// <summary>
        /// 대회 단계의 순서.
        /// 16강
        /// 8강
        /// 4강
        /// 결승
        /// ..
        /// </summary>
        public void Sort()
        {
            // Matches inside each round are put in matchNo order first, then the rounds themselves
            // are put in ascending roundNo.
            foreach(Round round in rounds)
            {
                round.SortByMatchNo();
            }

            // Ascending roundNo puts the largest bracket first: with 4 total rounds, GetRoundof
            // turns round 1 into 16 and round 4 into 2, so the list runs from the round of 16 down
            // to the final.
            rounds.Sort(SortByRoundNo);
        }

        /// <summary>
        /// 대회 단계의 순서.
        /// 16강
        /// 8강
        /// 4강
        /// 결승
        /// ..
        /// Comparison
        /// </summary>
        private int SortByRoundNo(Round lhs, Round rhs)
        {
            // Ascending by roundNo; equal round numbers compare as 0.
            if (lhs.roundNo < rhs.roundNo)
            {
                return -1;
            }
            else if (lhs.roundNo > rhs.roundNo)
            {
                return 1;
            }

            return 0;
        }
    }

    /// <summary>
    /// 유저 정보.
    /// </summary>
    public class User
    {
        /// <summary>
        /// 생성자
        /// </summary>
        public User()
        { }

        /// <summary>
        /// 계정 코드.
        /// </summary>
        public int accountID { get; set; }
        /// <summary>
        /// 계정 구분. 체험판인지 정식판인지.
        /// </summary>
        public int accountDivision { get; set; }
        /// <summary>
        /// 닉네임.
        /// </summary>
        public String accountName { get; set; }
        /// <summary>
        /// 앰블렘 코드.
        /// </summary>
        public int emblemTID { get; set; }
        /// <summary>
        /// 사용하는 스킨 코드.
        /// </summary>
        public int skinTID { get; set; }
        /// <summary>
        /// 계정 경험치.
        /// </summary>
        public long accountExp { get; set; }
        /// <summary>
        /// 계정 레벨.
        /// </summary>
        public int accountLV
        {
            get 
            {
                // The level is not stored; each read looks it up from accountExp in UserLevelTBL,
                // so changing accountExp changes the level.
                return UserLevelTBL.GetLevel(accountExp); 
            }
        }
        /// <summary>
        /// 시드 번호.
        /// </summary>
        public int seedNo { get; set; }
        /// <summary>
        /// 라운드.
        /// </summary>
        public int roundNo { get; set; }

        /// <summary>
        /// 관전자인지 여부.
        /// </summary>
        public bool isViewer { get; set; }
        /// <summary>
        /// 연결상태 Online/Offline
        /// </summary>
        public int connectState { get; set; }
        /// <summary>
        /// 접속한지 초로 계산한 시간. 초단위.
        /// 0이면 로그인.
        /// </summary>
        public int loginSec { get; set; }

        /// <summary>
        /// 참가 시간.
        /// </summary>
        public DateTime joinTime { get; set; }
        public double joinDate
        {
            set
            {
                // The value is an OLE Automation date, whole days from that format's epoch with
                // the fraction as time of day, so adding 0.5 moves the time 12 hours later. The
                // property is write-only; reads go through joinTime.
                joinTime = System.DateTime.FromOADate(value);
            }
        }

        /// <summary>
        /// 예선전적.
        /// </summary>
        public Record preliminaryRecord { get; set; }
        /// <summary>
        /// 준비상태.
        /// </summary>
        public bool isReady { get; set; }
        /// <summary>
        /// 매니저인지?
        /// </summary>
        public bool isManager { get; set; }
        /// <summary>
        /// 현재 라운드의 게임이 종료되었는지.
        /// </summary>
        public bool isMatchEnd { get; set; }
        /// <summary>
        /// 승.
        /// </summary>
        public int winCount { get; set; }
        /// <summary>
        /// 패.
        /// </summary>
        public int loseCount { get; set; }
        /// <summary>
        /// 무.
        /// </summary>
        public int drawCount { get; set; }
        /// <summary>
        /// 총 경기수.
        /// </summary>
        public int gameCount
        {
            get
            {
                // Derived on each read from the three counters: 3 wins, 2 losses and 1 draw give
                // 6.
                return winCount + loseCount + drawCount;
            }
        }
        /// <summary>
        /// 점수.
        /// </summary>
        public int tryoutPoint { get; set; }
        /// <summary>
        /// 현재 순위.
        /// </summary>
        public int tryoutRank { get; set; }
        /// <summary>
        /// 하루전 순위 변화.
        /// </summary>
        public int tryoutPointDiff { get; set; }

        /// <summary>
        /// 유저인가?
        /// </summary>
        public bool isUser
        {
            get
            {
                // Compares against the accountID held by the shared UserInfo instance;
                // UserList.GetUser relies on this to pick out the local account.
                return accountID == Singleton<UserInfo>.Inst.accountID;
            }
        }

        /// <summary>
        /// Clears the account fields and isViewer only; seedNo, roundNo, join time, ready and
        /// manager flags, win, loss and draw counters and tryout values keep their values. It is
        /// virtual so a subclass can clear more.
        /// </summary>
        public virtual void Reset()
        {
            this.accountID = 0;
            this.accountDivision = 0;
            this.accountName = null;
            this.emblemTID = 0;
            this.skinTID = 0;
            this.accountExp = 0;
            this.isViewer = false;
        }
    }

    /// <summary>
    /// 체육관 팀
    /// </summary>
    public class Team
    {
        /// <summary>
        /// 팀 코드.
        /// </summary>
        public int teamGroupTID { get; private set; }
        /// <summary>
        /// 팀 리소스 코드.
        /// </summary>
        public int teamTID { get; private set; }
        /// <summary>
        /// 팀 로스터.
        /// </summary>
        public Roster teamRoster { get; set; }
        /// <summary>
        /// 팀 감독.
        /// </summary>
        public MyClub.TeamHeadCoach headCoach { get; set; }
        /// <summary>
        /// 유니폼.
        /// </summary>
        public ItemUnitEx uniform { get; set; }
        /// <summary>
        /// 패치.
        /// </summary>
        public ItemUnitEx patch { get; set; }

        public Team()
        {
            // Roster and head coach exist from construction, so the buff methods can call into
            // them; uniform and patch start null.
            teamRoster = new Roster();
            headCoach = new MyClub.TeamHeadCoach();
        }

        public void Reset()
        {
            // Identifiers and equipment are cleared, while the roster and coach objects are kept
            // and cleaned in place, and are re-created only if they were set to null.
            teamGroupTID = 0;
            teamTID = 0;
            uniform = null;
            patch = null;

            if (teamRoster == null)
                teamRoster = new Roster();
            if (teamRoster != null)
                teamRoster.Cleanup();

            if (headCoach == null)
                headCoach = new MyClub.TeamHeadCoach();
            if (headCoach != null)
                headCoach.Reset();
        }

        public void SetTeamGroupTID(int teamGroupTID)
        {
            this.teamGroupTID = teamGroupTID;
            // Both identifiers are kept in step: the team TID is derived from the group TID
            // through Manage.Utility, and SetTeamTID below does the reverse lookup.
            this.teamTID = Manage.Utility.GetTeamTIDFromTeamGroupTID(teamGroupTID);
        }

        public void SetTeamTID(int teamTID)
        {
            this.teamGroupTID = Manage.Utility.GetTeamGroupTIDFromTeamTID(teamTID);
            this.teamTID = teamTID;
        }

        /// 버프 해제.
        public bool ResetBuffs()
        {
            // Works on the main roster players only; when there is no list there is nothing to
            // undo, and false is returned.
            var roster = teamRoster.GetMainRosterPlayers();
            if(roster == null)
            {
                return false;
            }

            // Removes the coach buff from those players first, then clears each player's stat
            // additions under the Equip status.
            headCoach.ClearBuff(roster);

            for (int i = 0; i < roster.Count; ++i)
            {
                roster[i].MyClubClearAddStat(MyClub.PlayerStatus.Equip);
            }

            return true;
        }

        /// <summary>
        /// 버프 설정.
        /// 
        /// 본 함수를 쓰려면...
        /// 팀 로스터와, 감독이 필요함.
        /// </summary>
        /// <returns></returns>
        public bool SetBuffs()
        {
            // Nothing is applied when the uniform, patch and coach are all missing or invalid; one
            // valid source is enough to continue.
            if ((uniform == null || !uniform.isValid) && // 장착된 의상이 없고.
                (patch == null || !patch.isValid) &&     // 장착된 패치가 없고.
                (headCoach == null || !headCoach.isVaild)) // 출전시킨 감독이 없다면 버프 능력치 적용하지 않는다.
            {
                return false;
            }

            // This is the same player list that ResetBuffs clears, so the two calls act on the
            // same players.
            var roster = teamRoster.GetMainRosterPlayers();
            if(roster == null)
            {
                return false;
            }

            // The uniform effect is applied when its effect TID is positive and a table row
            // exists, adjusting each main roster player once; isValid is only consulted by the
            // guard above.
            if(uniform != null && 0 < uniform.itemEffectTID)
            {
                var _effectData = MyClubUniformPatchEffectTBL.GetData(uniform.itemEffectTID);
                if (_effectData != null)
                {
                    for (int i = 0; i < roster.Count; ++i)
                    {
                        MyClub.Utility.AdjustEquip(roster[i], _effectData);
                    }
                }
            }

            if (patch != null && 0 < patch.itemEffectTID)
            {
                // The patch effect follows the same rule and is applied after the uniform, so a
                // player can receive both adjustments.
                var _effectData = MyClubUniformPatchEffectTBL.GetData(patch.itemEffectTID);
                if (_effectData != null && roster != null)
                {
                    for (int i = 0; i < roster.Count; ++i)
                    {
                        MyClub.Utility.AdjustEquip(roster[i], _effectData);
                    }
                }
            }

            if (headCoach != null)
            {
                // The coach buff is applied last, after both equipment effects.
                headCoach.ApplyBuff(roster);
            }

            return true;
        }
    }

    /// <summary>
    /// 전적.
    /// </summary>
    public class Record
    {
        /// <summary>
        /// Counts are fixed at construction; the argument order is wins, draws, losses.
        /// </summary>
        public Record(int winCount, int drawCount, int loseCount)
        {
            this.winCount = winCount;
            this.drawCount = drawCount;
            this.loseCount = loseCount;
        }

        /// <summary>
        /// 승수.
        /// </summary>
        public int winCount { get; private set; }
        /// <summary>
        /// 무승부.
        /// </summary>
        public int drawCount { get; private set; }
        /// <summary>
        /// 패배.
        /// </summary>
        public int loseCount { get; private set; }
        /// <summary>
        /// 점수.
        /// </summary>
        public int point { get; private set; }
    }

    /// <summary>
    /// 유저 리스트.
    /// </summary>
    public class UserList
    {
        /// <summary>
        /// Null after Destroy. Count, Get, Add, Clear, the finders and the removers test for that
        /// and act as on an empty list.
        /// </summary>
        List<User> users;

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="capacity">초기 사이즈</param>
        public UserList(int capacity = 0)
        {
            // The capacity only presizes the list; zero, the default, is allowed.
            users = new List<User>(capacity);
        }

        /// <summary>
        /// 유저정보를 리턴해준다.
        /// </summary>
        /// <param name="i">유저인덱스</param>
        /// <returns></returns>
        public User this[int i]
        {
            // Delegates to Get, so an index out of range or a destroyed list gives null.
            get { return Get(i); }
        }

        /// <summary>
        /// 보유량.
        /// </summary>
        public int Count
        {
            get
            {
                return (users == null) ? 0 : users.Count;
            }
        }

        /// <summary>
        /// 리스트 유효상태.
        /// </summary>
        public bool isValid
        {
            get
            {
                // False only after Destroy has dropped the list.
                return (users == null) ? false : true;
            }
        }

        /// <summary>
        /// 정리하기.
        /// </summary>
        public void Destroy()
        {
            // Empties and then drops the list; afterwards Add silently ignores users and lookups
            // return null, and no method makes the list valid again.
            Clear();
            users = null;
        }

        /// <summary>
        /// 리스트 비우기.
        /// </summary>
        public void Clear()
        {
            if (!isValid)
            {
                return;
            }

            users.Clear();
        }

        /// <summary>
        /// 리스트 추가.
        /// </summary>
        /// <param name="user">유저정보</param>
        public void Add(User user)
        {
            // Ignores null users and calls on a destroyed list; duplicates by accountID or seed
            // are not checked, so the finders return the earliest one added.
            if (!isValid || user == null)
            {
                return;
            }

            users.Add(user);
        }

        /// <summary>
        /// 인덱스로 유저정보 가져오기
        /// </summary>
        /// <param name="index">유저인덱스</param>
        /// <returns></returns>
        public User Get(int index)
        {
            if (!isValid)
            {
                return null;
            }

            // Bounds are checked against Count, so negative or too large indexes return null.
            return (0 > index || index >= Count) ? null : users[index];
        }

        /// <summary>
        /// 내 정보 가져오기.
        /// </summary>
        /// <returns></returns>
        public User GetUser()
        {
            if (!isValid)
            {
                return null;
            }

            foreach(User user in users)
            {
                // The first user whose accountID matches the local account is returned; null when
                // the local account is not in the list.
                if (user.isUser)
                {
                    return user;
                }
            }

            return null;
        }

        /// <summary>
        /// 유저 ACCOUNT ID로 찾기.
        /// </summary>
        /// <param name="accountID">유저 계정 ID</param>
        /// <returns></returns>
        public User Find(int accountID)
        {
            if (!isValid)
            {
                return null;
            }

            foreach (User user in users)
            {
                // First entry with this accountID, in current list order.
                if (accountID == user.accountID)
                {
                    return user;
                }
            }

            return null;
        }

        /// <summary>
        /// 유저 시드넘버로 찾기.
        /// </summary>
        /// <param name="seedNo">시드번호</param>
        /// <returns></returns>
        public User FindBySeedNo(int seedNo)
        {
            if (!isValid)
            {
                return null;
            }

            foreach (User user in users)
            {
                // First entry with this seed; seed 0 also matches any user whose seedNo was never
                // set.
                if (seedNo == user.seedNo)
                {
                    return user;
                }
            }

            return null;
        }

        /// <summary>
        /// 유저 리스트에서 제거하기.
        /// </summary>
        /// <param name="accountID">유저 계정 ID</param>
        /// <returns></returns>
        public User Remove(int accountID)
        {
            if (!isValid)
            {
                return null;
            }

            User rmUser = null;

            foreach (User user in users)
            {
                // Only the first user with this accountID is removed.
                if (accountID == user.accountID)
                {
                    rmUser = user;
                    users.Remove(user);
                    // The break right after removing matters: changing a List during foreach makes
                    // the enumerator throw on its next step.
                    break;
                }
            }

            return rmUser;
        }

        /// <summary>
        /// 인덱스로 유저 리스트에서 제거하기.
        /// </summary>
        /// <param name="index">인덱스</param>
        /// <returns></returns>
        public User RemoveAt(int index)
        {
            if (!isValid)
            {
                return null;
            }

            // Get validates the index and the list first, so a bad index returns null instead of
            // reaching List.RemoveAt and throwing.
            User rmUser = Get(index);
            if (rmUser != null)
            {
                users.RemoveAt(index);
            }

            return rmUser;
        }


        /// <summary>
        /// 유저 정렬하기.
        /// </summary>
        public void Sort()
        {
            // Earliest joinTime first; List.Sort is unstable, so users with equal join times may
            // come out in either order.
            users.Sort(SortingByJoinTime);
        }

        /// <summary>
        /// 유저 정렬하기.
        /// </summary>
        int SortingByJoinTime(User lval, User rval)
        {
            // Compares the OLE Automation values of the two join times, which orders them the same
            // way as comparing the times themselves.
            if (lval.joinTime.ToOADate() < rval.joinTime.ToOADate())
            {
                return -1;
            }
            else if (lval.joinTime.ToOADate() > rval.joinTime.ToOADate())
            {
                return 1;
            }

            return 0;
        }
    }

    /// <summary>
    /// 대회 편의성을 위해 만들어진 Utility 클래스.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// 대회 매니저 인스턴스에 바로 접근하기 위해 만듦.
        /// </summary>
        static ChampionshipManager champMgr
        {
            get
            {
                // Shortcut to the shared ChampionshipManager instance.
                return Singleton<ChampionshipManager>.Inst;
            }
        }

        /// <summary>
        /// 대회 라운드 정보를 16, 8, 4...2강으로 변환.
        /// </summary>
        /// <param name="curRound"></param>
        /// <param name="maxRound"></param>
        /// <returns></returns>
        public static int GetRoundof(int curRound, int maxRound)
        {
            // Two to the power of the rounds left, this one included: with maxRound 4, round 1
            // gives 16, round 4 gives 2 and round 5 gives 1. The float result is truncated, so
            // round 6 gives 0.5 and thus 0.
            return (int)UnityEngine.Mathf.Pow(2f, (maxRound - curRound + 1));
        }

        /// <summary>
        /// RankType을 16, 8, 4, 2 숫자로 변환하기.
        /// </summary>
        /// <param name="rankType"></param>
        /// <returns></returns>
        public static int GetRoundOfToRankType(RankType rankType)
        {
            if (rankType <= 0)
            {
                // Zero or negative rank values map to 0 rather than to a fraction.
                return 0;
            }

            // A rank with numeric value n maps to 2 to the power n minus 1, so value 3 gives 4;
            // the result depends only on the enum's numeric value.
            return (int)UnityEngine.Mathf.Pow(2f, (int)rankType - 1);
        }

        /// <summary>
        /// NumberTable용 숫자 변환.
        /// </summary>
        /// <param name="roundOf"></param>
        /// <returns></returns>
        public static RankType GetRankTypeToRoundOf(int roundOf)
        {
            // Only exact powers of two from 1 to 128 have a rank; any other value, such as 0 or 3,
            // gives RankType.None.
            switch (roundOf)
            {
                case 1:
                    return RankType.Winner;
                case 2:
                    return RankType.Second;
                case 4:
                    return RankType.Roundof4;
                case 8:
                    return RankType.Roundof8;
                case 16:
                    return RankType.Roundof16;
                case 32:
                    return RankType.Roundof32;
                case 64:
                    return RankType.Roundof64;
                case 128:
                    return RankType.Roundof128;
            }

            return RankType.None;
        }

        /// <summary>
        /// 라운드 넘버에 알맞은 순위 찾기.
        /// ex) 준결승.... 4강
        /// </summary>
        /// <param name="userRoundNo"></param>
        /// <param name="totalRoundNo"></param>
        /// <returns></returns>
        public static RankType GetRankTypeToRoundNo(int userRoundNo, int totalRoundNo)
        {
            // For a user in round 3 of 4, GetRoundof gives 2 squared, which is 4, and that maps to
            // Roundof4.
            int roundOf = Utility.GetRoundof(userRoundNo, totalRoundNo);
            return GetRankTypeToRoundOf(roundOf);
        }

        /// <summary>
        /// 대회 Round of 이름 가져오기.
        /// </summary>
        /// <param name="roundOf"></param>
        /// <returns></returns>
        public static String GetChampionshipRoundOfName(int roundOf)
        {
            // Values of 2 and below, including 0 and negatives, share one fixed string; larger
            // values are formatted into another string together with the number.
            if(roundOf <= 2)
            {
                return Manage.Utility.GetString(950055);
            }

            return Manage.Utility.GetStringFormat(950054, roundOf);
        }

        /// <summary>
        /// 등수 이름 설정.
        /// </summary>
        /// <param name="rankType"></param>
        /// <returns></returns>
        public static String GetRankName(RankType rankType)
        {
            // Each listed rank has its own string ID; an unlisted value returns an empty string.
            switch (rankType)
            {
                case RankType.None:
                    return Manage.Utility.GetString(951063);
                case RankType.Winner:
                    return Manage.Utility.GetString(951064);
                case RankType.Second:
                    return Manage.Utility.GetString(951065);
                case RankType.Roundof4:
                    return Manage.Utility.GetString(951066);
                case RankType.Roundof8:
                    return Manage.Utility.GetString(951067);
                case RankType.Roundof16:
                    return Manage.Utility.GetString(951068);
                case RankType.Roundof32:
                    return Manage.Utility.GetString(951069);
                case RankType.Roundof64:
                    return Manage.Utility.GetString(951070);
                case RankType.Roundof128:
                    return Manage.Utility.GetString(951071);
            }

            return String.Empty;
        }

        /// <summary>
        /// 등수 이름 설정.
        /// </summary>
        /// <param name="roundOf"></param>
        /// <returns></returns>
        public static String GetRankName(int roundOf)
        {
            // 0, 1 and 2 use the same string IDs as None, Winner and Second in the overload above;
            // any other value, such as 4 or 16, is formatted into a single template with the
            // number.
            switch (roundOf)
            {
                case 0:
                    return Manage.Utility.GetString(951063);
                case 1:
                    return Manage.Utility.GetString(951064);
                case 2:
                    return Manage.Utility.GetString(951065);
                default:
                    return Manage.Utility.GetStringFormat(951072, roundOf);
            }
        }

        /// <summary>
        /// 등수 이름 설정.
        /// </summary>
        /// <param name="roundNo"></param>
        /// <param name="totalRoundNo"></param>
        /// <returns></returns>
        public static String GetRankName(int roundNo, int totalRoundNo)
        {
            // Converts with GetRoundof first, so round 2 of 4 gives 8; a roundNo two past the
            // total gives 0 and therefore the same string as RankType.None.
            return GetRankName(Utility.GetRoundof(roundNo, totalRoundNo));
        }

        /// <summary>
        /// 15.10.20
        /// 플레이모듈의 종류.
        /// </summary>
        /// <returns></returns>
        public static Match.PlayModuleType GetChampMatchModuleType()
        {
            return Match.PlayModuleType.Max;
        }

        /// <summary>
        /// 로스터 제한 만족?
        /// </summary>
        /// <param name="teamRoster"></param>
        /// <param name="limits"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static bool JudgeMyClubLimit(Roster teamRoster, Limit limits, out Dictionary<Limit.Type, bool> result)
        {
            bool falseforNextItem = true;

            // All three entries start false so callers can index them even after an early return;
            // a null roster or null limits return false with every entry false.
            result = new Dictionary<Limit.Type, bool>();

            result.Add(Championship.Limit.Type.Roster_AvgOvr, false);
            result.Add(Championship.Limit.Type.Roster_CardOvr, false);
            result.Add(Championship.Limit.Type.Roster_CardKind, false);
            
            if (teamRoster == null)
            {
                return false;
            }
            if(limits == null)
            {
                return false;
            }

            // Only main roster players are judged, the same set that GetLimitUserData reports on.
            List<PlayerBase> playerList = teamRoster.GetMainRosterPlayers();

            bool resultAll = true;

            // Walks every limit type from Roster_AvgOvr up to, but not including, Max.
            for (int i = (int)Limit.Type.Roster_AvgOvr; i < (int)Championship.Limit.Type.Max; i++)
            {
                int tid = 0;
                ChampionshipLineupConditionData conditionData = null;

                if (false == limits.TryGetValue((Championship.Limit.Type)i, out tid))
                {
                    // falseforNextItem stays true, so a type missing from limits leaves resultAll
                    // unchanged: an absent limit passes overall while its result entry stays
                    // false.
                    resultAll = resultAll && falseforNextItem;
                    continue;
                }
                else
                {
                    conditionData = ChampionshipLineupConditionTBL.GetData(tid);
                    if (conditionData == null)
                    {
                        // A TID with no table row is skipped in the same way, leaving its entry
                        // false and the overall result unaffected.
                        continue;
                    }
                }

                switch ((Championship.Limit.Type)i)
                {
                    case Championship.Limit.Type.Roster_AvgOvr:
                        {
                            float avgOvr = 0.0f;
                            foreach (var player in playerList)
                            {
                                avgOvr += player.overall;
                            }

                            // The average overall is rounded to an int: 80, 85 and 90 give 85,
                            // which passes an 84 to 88 range. Both bounds are inclusive.
                            int nAvgOvr = Manage.Utility.RoundToInt(avgOvr / playerList.Count);

                            bool resultWorkFine = ((conditionData.minValue <= nAvgOvr) && (nAvgOvr <= conditionData.maxValue));
                            result[(Championship.Limit.Type)i] = resultWorkFine;

                            resultAll = resultAll && resultWorkFine;
                        }

                        break;
                    case Championship.Limit.Type.Roster_CardOvr:
                        {
                            int tempCount = 0;

                            foreach (var player in playerList)
                            {
                                int ovr = player.overall;

                                if (conditionData.minValue <= ovr && ovr <= conditionData.maxValue)
                                {
                                    tempCount++;
                                }
                            }

                            // Counts players whose overall lies within minValue to maxValue, then
                            // requires that count to lie within minCount to maxCount: with a range
                            // of 85 to 99 and counts of 3 to 11, four such players pass.
                            bool resultWorkFine = ((conditionData.minCount <= tempCount) && (tempCount <= conditionData.maxCount));
                            result[(Championship.Limit.Type)i] = resultWorkFine;

                            resultAll = resultAll && resultWorkFine;
                        }

                        break;
                    case Championship.Limit.Type.Roster_CardKind:
                        {
                            int tempCount = 0;

                            foreach (var player in playerList)
                            {
                                int kindID = player.cardKindTID;

                                if (conditionData.minValue <= kindID && kindID <= conditionData.maxValue)
                                {
                                    tempCount++;
                                }
                            }

                            // Same two-step test as the overall count, applied to each player's
                            // cardKindTID.
                            bool resultWorkFine = ((conditionData.minCount <= tempCount) && (tempCount <= conditionData.maxCount));
                            result[(Championship.Limit.Type)i] = resultWorkFine;

                            resultAll = resultAll && resultWorkFine;
                        }

                        break;
                }
            }

            // True unless some limit that was present and found in the table failed.
            return resultAll;
        }

        public static String GetTypeName(Limit.Type limitType)
        {
            // Only the three roster limit types have names; any other type gives an empty string.
            switch (limitType)
            {
                case Championship.Limit.Type.Roster_AvgOvr:
                    return Manage.Utility.GetString(951054);
                case Championship.Limit.Type.Roster_CardOvr:
                    return Manage.Utility.GetString(951055);
                case Championship.Limit.Type.Roster_CardKind:
                    return Manage.Utility.GetString(951056);
            }

            return String.Empty;
        }

        public static LimitUserData GetLimitUserData(Limit limits, Roster team)
        {
            // A null team or null limits give null rather than partial data.
            if(team == null)
            {
                return null;
            }
            if(limits == null)
            {
                return null;
            }

            LimitUserData limitUserData = new LimitUserData();

            List<PlayerBase> playerList = team.GetMainRosterPlayers();

            float avgOvr = 0.0f;
            foreach (var player in playerList)
            {
                avgOvr += player.overall;
            }

            // The average overall is computed and rounded the same way as in JudgeMyClubLimit.
            limitUserData.avgOVR = Manage.Utility.RoundToInt(avgOvr / playerList.Count);

            int tempOVR = 0;

            if (false == limits.TryGetValue(Championship.Limit.Type.Roster_CardOvr, out tempOVR))
            {
                // -1 marks an absent limit; it is still passed to the table lookup below and
                // tested again when the counters are seeded.
                tempOVR = -1;
            }

            int tempKind = 0;
            if(false == limits.TryGetValue(Championship.Limit.Type.Roster_CardKind, out tempKind))
            {
                tempKind = -1;
            }

            var ovrLimitRaw = ChampionshipLineupConditionTBL.GetData(tempOVR);
            var kindLimitRaw = ChampionshipLineupConditionTBL.GetData(tempKind);

            // Missing rows leave both count bounds at 0.
            limitUserData.minlimitOVR = ovrLimitRaw != null ? ovrLimitRaw.minCount : 0;
            limitUserData.maxlimitOVR = ovrLimitRaw != null ? ovrLimitRaw.maxCount : 0;

            limitUserData.minlimitKind = kindLimitRaw != null ? kindLimitRaw.minCount : 0;
            limitUserData.maxlimitKind = kindLimitRaw != null ? kindLimitRaw.maxCount : 0;

            if (tempOVR == -1)
            {
                // For an absent limit the valid counter starts from minlimitOVR, whatever the
                // lookup for -1 yielded (0 when it returned null); a present limit keeps the value
                // that new LimitUserData() gave it.
                limitUserData.validOVR = limitUserData.minlimitOVR;
            }
            if (tempKind == -1)
            {
                // The card kind counter is seeded the same way.
                limitUserData.validKind = limitUserData.minlimitKind;
            }

            foreach(var player in playerList)
            {
                if (ovrLimitRaw == null)
                {
                }
                else
                {
                    // Counts each player inside the inclusive overall range; when there is no row,
                    // nothing is counted.
                    if( ovrLimitRaw.minValue <= player.overall && player.overall <= ovrLimitRaw.maxValue)
                    {
                        limitUserData.validOVR++;
                    }
                }

                if(kindLimitRaw == null)
                {
                }
                else
                {
                    // The card kind counter works the same way on cardKindTID.
                    if( kindLimitRaw.minValue <= player.cardKindTID && player.cardKindTID <= kindLimitRaw.maxValue)
                    {
                        limitUserData.validKind++;
                    }
                }
            }

            return limitUserData;
        }
    }
}
