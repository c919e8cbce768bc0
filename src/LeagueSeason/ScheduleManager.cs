using System.Collections.Generic;

namespace LeagueSeason
{
    /// <summary>
    /// Runs a season: its teams and standings, the pennant race and postseason schedules, the
    /// round being played and the match data of the user's game.
    /// </summary>
    public class ScheduleManager
    {
        public ScheduleManager(Match.GameMode gameMode = Match.GameMode.MyClub)
        {
            teamMgr = new TeamManager();
            teamRanking = new TeamRankingEx();
            matchDataMgr = new Match.DataManager(gameMode);
            scheduleInfo = new ScheduleInfo();
            pennantRace = new PennantRace(teamMgr);
            postSeason = new PostSeason();
            playerAwardMgr = new PlayerAwardManager();
            playerRecRankingEx = new PlayerRecRankingEx();
        }

        public TeamManager teamMgr { get; private set; }
        public TeamRankingEx teamRanking { get; private set; }
        public Match.DataManager matchDataMgr { get; private set; }
        public ScheduleInfo scheduleInfo { get; private set; }
        public PennantRace pennantRace { get; private set; }
        public PostSeason postSeason { get; private set; }
        public PlayerAwardManager playerAwardMgr { get; private set; }
        public PlayerRecRankingEx playerRecRankingEx { get; private set; }

        public Match.PlayType playTypeBegin { get; private set; }
        public Match.PlayType playType { get; private set; }
        public Match.PlayStyle playStyle { get; private set; }
        public int playInning { get; private set; }
        public int passInning { get; private set; }
        public bool isQuickPlay { get { return Match.PlayType.Quick == playType; } }

        public int hrDerby { get; private set; }
        public int allStar { get; private set; }

        public SeriesType seriesType { get { return scheduleInfo.seriesType; } }
        public int roundNumber { get { return scheduleInfo.roundNumber; } }
        public int level { get { return scheduleInfo.level; } }

        public bool isValid { get { return SeriesType.None != seriesType; } }
        public bool isPennantRace { get { return SeriesType.PennantRace == seriesType || SeriesType.PennantResult == seriesType; } }

        public Team userTeam { get { return teamMgr.GetUserTeam(); } }
        public int userTeamTID { get { return (null == userTeam) ? 0 : userTeam.teamTID; } }
        public int userTeamLeague { get { return (null == userTeam) ? 0 : userTeam.league; } }
        public Roster userRoster { get { return (null == userTeam) ? null : userTeam.teamRoster; } }

        public void Clear()
        {
            teamMgr.Clear();
            teamRanking.Clear();
            pennantRace.Clear();
            postSeason.Clear();
            playerAwardMgr.Clear();
            playerRecRankingEx.Clear();
            scheduleInfo = new ScheduleInfo();
            hrDerby = 0;
            allStar = 0;
        }

        /// <summary>
        /// The series, level and state the server reports.
        /// </summary>
        public void Set(SeriesType seriesType, int level, int state)
        {
            scheduleInfo.seriesType = seriesType;
            scheduleInfo.level = level;
            scheduleInfo.state = state;
        }

        public void Start(int currentEnd, int state, bool isRestart)
        {
            scheduleInfo.state = state;
            if (isRestart)
                scheduleInfo.roundNumber = 0;
        }

        public void Reset(SeriesType seriesType, int roundNumber, MatchState matchState)
        {
            scheduleInfo.seriesType = seriesType;
            scheduleInfo.roundNumber = roundNumber;
            scheduleInfo.matchState = matchState;
        }

        /// <summary>
        /// The user's game of the round ended with these scores.
        /// </summary>
        public void Result(int homeScore, int awayScore, bool isDecided)
        {
            MatchPlay matchPlay = GetUserMatchPlay();
            if (null == matchPlay)
                return;

            matchPlay.matchResult.homeScore = homeScore;
            matchPlay.matchResult.awayScore = awayScore;
            matchPlay.matchResult.isValid = true;
            scheduleInfo.matchState = MatchState.Result;
        }

        /// <summary>
        /// The round of the user's pennant race game just played: that game, its teams and its
        /// result as the match ended it.
        /// </summary>
        public void ApplyUserRound(Match.DataManager dataMgr)
        {
            pennantRace.StartRound();
            MatchPlay matchPlay = new MatchPlay(new MatchInfo(seriesType, roundNumber, dataMgr.awayTeamTID, dataMgr.homeTeamTID));
            matchPlay.awayTeam = dataMgr.teamMgr.awayTeam;
            matchPlay.homeTeam = dataMgr.teamMgr.homeTeam;
            matchPlay.matchResult.Keep(dataMgr.gameResult);
            pennantRace.matchPlaying.roundMatches.Add(matchPlay);
            Result(dataMgr.gameResult.homeScore, dataMgr.gameResult.awayScore, true);
        }

        /// <summary>
        /// A postseason game was won by this team; 0 or less is no winner.
        /// </summary>
        public void Result(int winTeamID)
        {
            MatchPlay matchPlay = GetUserMatchPlay();
            if (null == matchPlay)
                return;

            matchPlay.matchResult.isValid = 0 < winTeamID;
            scheduleInfo.matchState = MatchState.Result;
        }

        /// <summary>
        /// How the user's game is played: its match runs in the module of that play type, as the
        /// season game of the club.
        /// </summary>
        public void ApplyPlayType(Match.PlayType playTypeBegin, Match.PlayType playType, Match.PlayStyle playStyle)
        {
            this.playTypeBegin = playTypeBegin;
            this.playType = playType;
            this.playStyle = playStyle;

            if (Match.GameMode.MyClub == matchDataMgr.gameMode)
                matchDataMgr.ApplyGameMode(Match.GameMode.MyClub, Match.GameSubMode.MyClub_Season);
            matchDataMgr.SetModuleType(MyClub.Utility.GetModuleType(playType));
        }

        /// <summary>
        /// The game number of the round being played: series and round together.
        /// </summary>
        public int GetMatchNo()
        {
            return (int)seriesType * 1000 + roundNumber;
        }

        public void OnMatchState(MatchState matchState)
        {
            scheduleInfo.matchState = matchState;
        }

        /// <summary>
        /// Opens the first postseason series from the pennant race's table: its last qualifier against the one above.
        /// </summary>
        public bool ApplyPostSeason()
        {
            TeamRanking ranking = teamRanking.GetRanking(LeagueTypes.KBO, 0);
            if (null == ranking || ranking.teamCount < 2)
                return false;

            postSeason.Clear();
            int last = System.Math.Min(ranking.teamCount, 5) - 1;
            MatchInfo matchInfo = new MatchInfo(SeriesType.PostSeason_C, 1, ranking.teamRanks[last].teamID, ranking.teamRanks[last - 1].teamID);
            matchInfo.matchNo = 1;
            postSeason.AddMatch(matchInfo);
            return true;
        }

        public void SetHRDerby(int hrDerby)
        {
            this.hrDerby = hrDerby;
        }

        public void SetAllStar(int allStar)
        {
            this.allStar = allStar;
        }

        /// <summary>
        /// Builds the standings from the teams' records, and the pennant race's schedule.
        /// </summary>
        public void InitSeasonTeamRecords()
        {
            teamRanking.Build(teamMgr);
            pennantRace.Build(level);
        }

        public void Next(SeriesType seriesType, int roundNumber, bool isPlay)
        {
            scheduleInfo.seriesType = seriesType;
            scheduleInfo.roundNumber = roundNumber;
            scheduleInfo.matchState = isPlay ? MatchState.Playing : MatchState.Waiting;
        }

        /// <summary>
        /// Where the season goes once the round is over.
        /// </summary>
        public NextRound OnNextRound(bool isSimulation)
        {
            if (scheduleInfo.isSeasonResult)
                return NextRound.GoToFinish;

            if (false == isPennantRace)
                return isSimulation ? NextRound.GoToPostSeason : NextRound.GoToSimulation;

            return NextRound.GoToMain;
        }

        public bool RefreshAwardPlayers(bool isForce)
        {
            return playerAwardMgr.Refresh(teamMgr);
        }

        public MatchSchedule GetMatchSchedule(SeriesType seriesType, int league)
        {
            return pennantRace.matchSchedule;
        }

        /// <summary>
        /// The user team's game of the round being played; null when it has none.
        /// </summary>
        public MatchPlay GetUserMatchPlay()
        {
            MatchPlaying playing = pennantRace.matchPlaying;
            if (null == playing)
                return null;

            int teamTID = userTeamTID;
            return playing.roundMatches.Find(match => match.matchInfo.IsTeamMatch(teamTID));
        }

        public bool ApplyNextRound()
        {
            pennantRace.StartRound();
            List<MatchInfo> matchInfos = null;
            postSeason.GatherDisplayMatches(seriesType, ref matchInfos);
            foreach (MatchInfo matchInfo in matchInfos)
            {
                if (matchInfo.roundNumber == roundNumber)
                    pennantRace.matchPlaying.roundMatches.Add(new MatchPlay(matchInfo));
            }
            return true;
        }

        public bool ApplyRoundFinish(bool isUserPlay, bool isSimulation)
        {
            foreach (MatchPlay matchPlay in pennantRace.matchPlaying.roundMatches)
                matchPlay.matchResult.isValid = true;

            scheduleInfo.matchState = MatchState.Finish;
            return true;
        }

        /// <summary>
        /// Closes the round; the series ends once no later round holds a game.
        /// </summary>
        public bool ApplyRoundResult()
        {
            List<MatchInfo> matchInfos = null;
            postSeason.GatherDisplayMatches(seriesType, ref matchInfos);
            if (false == matchInfos.Exists(match => match.roundNumber > roundNumber))
                postSeason.EndSeries(seriesType);

            scheduleInfo.matchState = MatchState.Result;
            return true;
        }
    }
}
