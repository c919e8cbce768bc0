using System.Collections.Generic;

namespace LeagueSeason
{
    /// <summary>
    /// The postseason: the series from C up to S and the games each one holds.
    /// </summary>
    public class PostSeason
    {
        private List<MatchInfo> matches = new List<MatchInfo>();
        private HashSet<SeriesType> endings = new HashSet<SeriesType>();

        public bool isValid { get { return 0 < matches.Count; } }

        public void AddMatch(MatchInfo matchInfo)
        {
            matches.Add(matchInfo);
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
        /// A series can be played once it has games.
        /// </summary>
        public bool IsSeriesEnable(SeriesType seriesType)
        {
            return matches.Exists(match => match.seriesType == seriesType);
        }

        public void GatherDisplayMatches(SeriesType seriesType, ref List<MatchInfo> matchInfos)
        {
            matchInfos = matches.FindAll(match => match.seriesType == seriesType);
        }

        public MatchInfo FindScheduleByMatchTeam(SeriesType seriesType, int awayTeamID, int homeTeamID)
        {
            return matches.Find(match => match.seriesType == seriesType && match.awayTeamID == awayTeamID && match.homeTeamID == homeTeamID && false == match.isMatchEnd);
        }

        /// <summary>
        /// The series' games from startRound on; false when none.
        /// </summary>
        public bool GatherResultMatches(SeriesType seriesType, int startRound, ref List<MatchInfo> matchInfos)
        {
            matchInfos = matches.FindAll(match => match.seriesType == seriesType && match.roundNumber >= startRound);
            return 0 < matchInfos.Count;
        }

        /// <summary>
        /// The team that won (isWin) or lost the series' given game.
        /// </summary>
        public int GetTeamIDByResult(SeriesType seriesType, int matchNo, bool isWin)
        {
            MatchInfo match = matches.Find(item => item.seriesType == seriesType && item.matchNo == matchNo);
            if (null == match)
                return 0;

            int winTeamID = match.GetWinTeamID();
            if (0 == winTeamID)
                return 0;
            return isWin ? winTeamID : (winTeamID == match.awayTeamID ? match.homeTeamID : match.awayTeamID);
        }

        /// <summary>
        /// The next series opens with the last winner against the top seed's team.
        /// </summary>
        public bool ApplyNextSeries(ScheduleManager sMgr, SeriesType seriesType)
        {
            if (SeriesType.PostSeason_S < seriesType)
                return false;

            int winTeamID = GetTeamIDByResult(seriesType - 1, 1, true);
            TeamRanking ranking = sMgr.teamRanking.GetRanking(LeagueTypes.KBO, 0);
            int topTeamID = (null == ranking || 0 == ranking.teamCount) ? 0 : ranking.teamRanks[0].teamID;
            if (0 == winTeamID || 0 == topTeamID)
                return false;

            MatchInfo matchInfo = new MatchInfo(seriesType, 1, winTeamID, topTeamID);
            matchInfo.matchNo = 1;
            AddMatch(matchInfo);
            return true;
        }

        public MatchInfo FindScheduleByMatchNo(int matchNo)
        {
            return matches.Find(match => match.matchNo == matchNo);
        }

        /// <summary>
        /// The series (all its games) that holds game matchNo, or null when the series has no
        /// such game yet.
        /// </summary>
        public PostSeasonSchedule FindScheduleByMatchNo(SeriesType seriesType, int matchNo)
        {
            List<MatchInfo> seriesMatches = matches.FindAll(match => match.seriesType == seriesType);
            if (false == seriesMatches.Exists(match => match.matchNo == matchNo))
                return null;

            return new PostSeasonSchedule(seriesType, seriesMatches);
        }

        public void Clear()
        {
            matches.Clear();
            endings.Clear();
        }
    }
}
