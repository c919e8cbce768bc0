// Stand-in for the game server: requests whose answer the client reads as a result code alone.
namespace GameServer
{
	public static partial class Handlers
	{
		/// <summary>
		/// Requests answered with result OK and no fields, as their readers in GProtocol read
		/// nothing after the result. The match-room requests (AX_) here are taken as asked
		/// (Handlers.NetMatch answers the room's settings, teams, readiness and lineups).
		/// </summary>
		public static readonly string[] ResultOnly =
		{
			"R_CHALLENGE_HR_RACE_DAILY_LOBBY_ENTER",
			"R_CHALLENGE_HR_RACE_WEEKLY_LOBBY_ENTER",
			"R_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER",
			"R_CHALLENGE_TIE_BREAK_DAILY_INGAME_START",
			"R_CHAMP_JOININFO_MEMBER",
			"R_LEAGUE_HISTORY",
			"R_LEAGUE_HRDERBY_INFO",
			"R_LEAGUE_HRDERBY_START",
			"R_LEAGUE_HRDERBY_MATCH_START",
			"R_LEAGUE_HRDERBY_MATCH_CONTINUE",
			"R_LEAGUE_HRDERBY_INGAME_THROW",
			"R_LEAGUE_HRDERBY_INGAME_HITRESULT",
			"R_LEAGUE_HRDERBY_MATCH_END",
			"R_LEAGUE_HRDERBY_END",
			"R_LEAGUE_ALLSTAR_START",
			"R_LEAGUE_ALLSTAR_END",
			"R_LEAGUE_ALLSTAR_SKIP",
			"R_LEAGUE_LINEUP_SWAP",
			"R_LEAGUE_POSITION_SWAP",
			"R_LEAGUE_MATCH_BREAK_TIME",
			"R_LIVE_PREDICT_REAL_SCORE",
			"R_QUICKMATCH_EXERCISE_ANSWER",
			"R_QUICKMATCH_EXERCISE_INVITE_DENY",
			"R_VERSUS_RECORD_PLAYER",
			"R_VERSUS_RECORD_TEAM",
			"R_QUICKMATCH_RANDOM_Q_CANCEL",
			"R_CHAMP_PRELIMINARY_Q_CANCEL",
			"AX_R_MATCHROOM_DESTROY",
			"AX_R_MATCHROOM_EXPEL",
			"AX_R_MATCHROOM_HOME_AWAY_CHANGE",
		};
	}
}
