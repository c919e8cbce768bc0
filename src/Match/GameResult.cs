/*
 * Captures a snapshot of a finished match and answers who won, lost and pitched from it. GatherBy
 * fills the fields from a GameManager, cloning the scoreboard and situation so later changes to
 * the manager do not alter the snapshot. The derived properties all read gameScore, so isValid
 * must be true before they are used. CopyTo copies references only: both results then share the
 * same scoreboard, situation and record objects. Clear resets the snapshot for reuse.
 */
using UnityEngine;

namespace Match
{
	public class GameResult
	{
		public GameResult()
		{
		}

		public GameScoreboard gameScore { get; set; }
		public GameSituation gameSituation { get; set; }
		public UserPlayPattern userPlayPattern { get; set; }
		public TeamRecord awayTeamRecord { get; set; }
		public TeamRecord homeTeamRecord { get; set; }
		public int winPitcherTID { get; set; }
		public int losePitcherTID { get; set; }
		public int savePitcherTID { get; set; }
		public int awayStarterTID { get; set; }
		public int homeStarterTID { get; set; }

		public bool isValid
		{ 
			get
			{
				return gameScore != null;
			}
		}

		public int awayScore
		{
			get
			{
				return gameScore.awayScore;
			}
		}

		/// <summary>
		/// Positive when the away side leads; for example away 5, home 3 gives 2.
		/// </summary>
		public int awayDeltaScore
		{
			get
			{
				return gameScore.awayScore - gameScore.homeScore;
			}
		}

		/// <summary>
		/// A tie or an away loss gives the losing pitcher. With away 3, home 5 the delta is -2, so
		/// losePitcherTID is returned.
		/// </summary>
		public int awayPitcherTID
		{
			get
			{
				return (0 >= awayDeltaScore) ? losePitcherTID : winPitcherTID;
			}
		}

		public int homeScore
		{
			get
			{
				return gameScore.homeScore;
			}
		}

		public int homeDeltaScore
		{
			get
			{
				return gameScore.homeScore - gameScore.awayScore;
			}
		}

		public int homePitcherTID
		{
			get
			{
				return (0 >= homeDeltaScore) ? losePitcherTID : winPitcherTID;
			}
		}

		/// <summary>
		/// A tie matches neither branch and yields 0. Both team records must be set when one side
		/// leads.
		/// </summary>
		public int winUserID
		{
			get
			{
				if (0 < awayDeltaScore) return awayTeamRecord.userID;
				if (0 < homeDeltaScore) return homeTeamRecord.userID;
				return 0;
			}
		}

		public int loseUserID
		{
			get
			{
				if (0 < awayDeltaScore) return homeTeamRecord.userID;
				if (0 < homeDeltaScore) return awayTeamRecord.userID;
				return 0;
			}
		}

		public void Clear()
		{
			gameScore = null;
			gameSituation = null;
			userPlayPattern = null;
			awayTeamRecord = null;
			homeTeamRecord = null;
			winPitcherTID = 0;
			losePitcherTID = 0;
			savePitcherTID = 0;
			awayStarterTID = 0;
			homeStarterTID = 0;
		}

		public void GatherBy(GameManager gameMgr)
		{
			gameScore		= gameMgr.gameInfo.gameScore.Clone() as GameScoreboard;
			gameSituation	= gameMgr.gameSituation.Clone() as GameSituation;
			
			// When the manager has no pattern, the field keeps its previous value, so call Clear
			// before gathering into a reused instance.
			if(gameMgr.userPlayPattern != null)
			{
				userPlayPattern = gameMgr.userPlayPattern.Clone() as UserPlayPattern;
			}

			awayTeamRecord	= gameMgr.gameRecorder.awayTeam.GetTeamRecord();
			homeTeamRecord	= gameMgr.gameRecorder.homeTeam.GetTeamRecord();
			
			winPitcherTID	= gameMgr.gameRecorder.winPitcherUID;
			losePitcherTID	= gameMgr.gameRecorder.losePitcherUID;
			savePitcherTID	= gameMgr.gameRecorder.savePitcherUID;

			// A missing starter likewise leaves the old starter ID in place.
			PlayerBase player = gameMgr.awayTeam.teamInfo.startPitcher;
			if (null != player)
				awayStarterTID = player.cardTID;
			player = gameMgr.homeTeam.teamInfo.startPitcher;
			if (null != player)
				homeStarterTID = player.cardTID;
		}

		public void CopyTo(GameResult gRst)
		{
			gRst.gameScore		= gameScore;
			gRst.gameSituation	= gameSituation;
			gRst.userPlayPattern= userPlayPattern;
			gRst.awayTeamRecord	= awayTeamRecord;
			gRst.homeTeamRecord	= homeTeamRecord;
			gRst.winPitcherTID	= winPitcherTID;
			gRst.losePitcherTID	= losePitcherTID;
			gRst.savePitcherTID	= savePitcherTID;
			gRst.awayStarterTID = awayStarterTID;
			gRst.homeStarterTID = homeStarterTID;
		}
	}
}
