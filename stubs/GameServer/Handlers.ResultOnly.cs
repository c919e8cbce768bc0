// Stand-in for the game server: requests whose answer the client reads as a result code alone.
namespace GameServer
{
	public static partial class Handlers
	{
		/// <summary>
		/// Requests answered with result OK and no fields, as their readers in GProtocol read
		/// nothing after the result. Queue joins and match-room requests are not here: the
		/// stand-in makes no network matches, so they get the unknown-request error.
		/// </summary>
		public static readonly string[] ResultOnly =
		{
			"R_CHALLENGE_HR_RACE_DAILY_LOBBY_ENTER",
			"R_CHALLENGE_HR_RACE_WEEKLY_LOBBY_ENTER",
			"R_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER",
			"R_CHALLENGE_HR_RACE_DAILY_INGAME_START",
			"R_CHALLENGE_TIE_BREAK_DAILY_INGAME_START",
			"R_CHAMP_JOININFO_MEMBER",
			"R_LEAGUE_HISTORY",
			"R_LEAGUE_HRDERBY_INFO",
			"R_LIVE_PREDICT_REAL_SCORE",
			"R_QUICKMATCH_EXERCISE_ANSWER",
			"R_QUICKMATCH_EXERCISE_INVITE_DENY",
			"R_VERSUS_RECORD_PLAYER",
			"R_VERSUS_RECORD_TEAM",
			"R_VERSUS_Q_CANCEL",
			"R_QUICKMATCH_RANDOM_Q_CANCEL",
			"R_CHAMP_PRELIMINARY_Q_CANCEL",
		};
	}
}
