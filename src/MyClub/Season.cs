/*
 * Holds the club season's schedule and level managers, the load, create, progress and match states
 * set by the On... calls, and the game counts. Teams and the user's team are read through the
 * schedule manager, while the user's team TID comes from the MyClubManager singleton. CleanUp
 * clears both managers and every state except the create state, which only OnCreateState sets.
 */
namespace MyClub
{
    /// <summary>
    /// 내구단 시즌: the season's load, create, progress and match states and its schedule.
    /// </summary>
    public class Season
    {
        public Season()
        {
            scheduleMgr = new LeagueSeason.ScheduleManager();
            levelMgr = new SeasonLevelManager();
            // CleanUp uses both managers, so they are created first.
            CleanUp();
        }

        public LeagueSeason.ScheduleManager scheduleMgr { get; private set; }
        public LeagueSeason.TeamManager teamMgr { get { return scheduleMgr.teamMgr; } }
        public LeagueSeason.Team userTeam { get { return scheduleMgr.userTeam; } }
        public SeasonLevelManager levelMgr { get; private set; }

        public SeasonLoadState loadState { get; private set; }
        public SeasonCreateState createState { get; private set; }
        public LeagueSeason.ProgressState seasonState { get; private set; }
        public LeagueSeason.MatchState matchState { get; private set; }

        /// <summary>
        /// Games played and games in the pennant race.
        /// </summary>
        public int gameCount { get; private set; }
        public int maxGameCount { get; private set; }

        /// <summary>
        /// Any create state other than NotCreate counts as created.
        /// </summary>
        public bool isCreate { get { return SeasonCreateState.NotCreate != createState; } }
        public int userTeamTID { get { return Singleton<MyClubManager>.Inst.teamTID; } }

        /// <summary>
        /// The season sends the play type the same way the league does.
        /// </summary>
        public static byte ConvertPlayTypeToByte(Match.PlayType playType)
        {
            return LeagueManager.ConvertPlayTypeToByte(playType);
        }

        public void CleanUp()
        {
            scheduleMgr.Clear();
            levelMgr.Clear();

            // A cleaned season starts loading from PlayInfo, with no progress and the match
            // waiting.
            loadState = SeasonLoadState.PlayInfo;
            seasonState = LeagueSeason.ProgressState.None;
            matchState = LeagueSeason.MatchState.Waiting;
            gameCount = 0;
            maxGameCount = 0;
        }

        public void OnLoadState(SeasonLoadState state)
        {
            loadState = state;
        }

        public void OnCreateState(SeasonCreateState state)
        {
            createState = state;
        }

        public void OnSeasonState(LeagueSeason.ProgressState state)
        {
            seasonState = state;
        }

        public void OnMatchState(LeagueSeason.MatchState state)
        {
            matchState = state;
        }

        /// <summary>
        /// The maximum comes first in the argument list and the played count second.
        /// </summary>
        public void SetGameCount(int maxGameCount, int gameCount)
        {
            this.maxGameCount = maxGameCount;
            this.gameCount = gameCount;
        }
    }
}
