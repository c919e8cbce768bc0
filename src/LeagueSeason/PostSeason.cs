using System.Collections.Generic;

namespace LeagueSeason
{
    /// <summary>
    /// The postseason: the series from C up to S, each between two teams, and the series that
    /// have ended.
    /// </summary>
    public class PostSeason
    {
        private List<PostSeasonSchedule> schedules = new List<PostSeasonSchedule>();
        private HashSet<SeriesType> endings = new HashSet<SeriesType>();

        public bool isValid { get { return 0 < schedules.Count; } }

        /// <summary>
        /// Adds a game to its series, opening the series on its first game.
        /// </summary>
        public void AddMatch(MatchInfo matchInfo)
        {
            PostSeasonSchedule schedule = FindScheduleByMatchNo(matchInfo.seriesType, matchInfo.matchNo);
            if (null == schedule)
            {
                schedule = new PostSeasonSchedule(matchInfo.seriesType, matchInfo.matchNo, matchInfo.awayTeamID, matchInfo.homeTeamID);
                schedules.Add(schedule);
            }
            schedule.AddMatch(matchInfo);
        }

        public void EndSeries(SeriesType seriesType)
        {
            endings.Add(seriesType);
        }

        public bool IsSeriesEnding(SeriesType seriesType)
        {
            return endings.Contains(seriesType);
        }

        /// <summary>
        /// A series can be played once it is opened.
        /// </summary>
        public bool IsSeriesEnable(SeriesType seriesType)
        {
            return schedules.Exists(schedule => schedule.seriesType == seriesType);
        }

        public PostSeasonSchedule FindScheduleByMatchNo(SeriesType seriesType, int matchNo)
        {
            return schedules.Find(schedule => schedule.seriesType == seriesType && schedule.matchNo == matchNo);
        }

        public PostSeasonSchedule FindScheduleByMatchTeam(SeriesType seriesType, int awayTeamID, int homeTeamID)
        {
            return schedules.Find(schedule => schedule.seriesType == seriesType && schedule.IsTeamSeries(awayTeamID, homeTeamID));
        }

        /// <summary>
        /// The games of the series' schedules.
        /// </summary>
        public void GatherDisplayMatches(SeriesType seriesType, ref List<MatchInfo> matchInfos)
        {
            matchInfos = new List<MatchInfo>();
            foreach (PostSeasonSchedule schedule in schedules)
            {
                if (schedule.seriesType == seriesType)
                    matchInfos.AddRange(schedule.matchInfos);
            }
        }

        /// <summary>
        /// The series' games played from startRound on; false when none.
        /// </summary>
        public bool GatherResultMatches(SeriesType seriesType, int startRound, ref List<MatchInfo> matchInfos)
        {
            List<MatchInfo> displayMatches = null;
            GatherDisplayMatches(seriesType, ref displayMatches);
            matchInfos = displayMatches.FindAll(match => match.roundNumber >= startRound && match.isMatchEnd);
            return 0 < matchInfos.Count;
        }

        /// <summary>
        /// The team that won (isWin) or lost the series; 0 while it goes on.
        /// </summary>
        public int GetTeamIDByResult(SeriesType seriesType, int matchNo, bool isWin)
        {
            PostSeasonSchedule schedule = FindScheduleByMatchNo(seriesType, matchNo);
            if (null == schedule)
                return 0;

            int winTeamID = schedule.GetWinTeamID();
            if (0 == winTeamID)
                return 0;
            return isWin ? winTeamID : (winTeamID == schedule.firstTeam.teamID ? schedule.secondTeam.teamID : schedule.firstTeam.teamID);
        }

        /// <summary>
        /// Opens the next series: the last series' winner against the team ranked just above the
        /// teams it met (S meets the first, A the second...), as long a series as the last one, the
        /// higher ranked team at home.
        /// </summary>
        public bool ApplyNextSeries(ScheduleManager sMgr, SeriesType seriesType)
        {
            if (SeriesType.PostSeason_S < seriesType || null != FindScheduleByMatchNo(seriesType, 1))
                return false;

            PostSeasonSchedule last = FindScheduleByMatchNo(seriesType - 1, 1);
            int winTeamID = GetTeamIDByResult(seriesType - 1, 1, true);
            Team topTeam = sMgr.teamMgr.FindTeamByRank(SeriesType.PostSeason_S - seriesType + 1);
            if (null == last || 0 == winTeamID || null == topTeam)
                return false;

            PostSeasonSchedule schedule = new PostSeasonSchedule(seriesType, 1, winTeamID, topTeam.teamTID);
            foreach (MatchInfo lastMatch in last.matchInfos)
            {
                MatchInfo matchInfo = new MatchInfo(seriesType, lastMatch.roundNumber, winTeamID, topTeam.teamTID);
                matchInfo.matchNo = 1;
                schedule.AddMatch(matchInfo);
            }
            schedules.Add(schedule);
            return true;
        }

        public void Clear()
        {
            schedules.Clear();
            endings.Clear();
        }
    }
}
