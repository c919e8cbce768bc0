/*
 * Holds one side of a recorded match. Set copies another team: the scalar fields directly, the
 * three int arrays by reference so both teams share them, and batters and pitchers as new arrays
 * of cloned players. Reset copies a fresh Team, which leaves every array null.
 */
namespace Replay
{
	/// <summary>
	/// A side of a recorded match: who played it, its look and its batters and pitchers.
	/// </summary>
	public class Team
	{
		public int teamTID;
		public bool IsHome;
		public bool IsMyTeam;
		public int uniformTID;
		public int emblemTID;
		public int patchTID;
		public int[] coachTID;
		public int[] masteryTID;
		public int[] masteryLv;

		public Player[] batters { get; private set; }
		public Player[] pitchers { get; private set; }

		public void SetPlayer(bool isBatter, Player[] players)
		{
			// Stores the given array itself, without the cloning that Set does.
			if (isBatter)
				batters = players;
			else
				pitchers = players;
		}

		public void Reset()
		{
			Set(new Team());
		}

		public void Set(Team data)
		{
			teamTID = data.teamTID;
			IsHome = data.IsHome;
			IsMyTeam = data.IsMyTeam;
			uniformTID = data.uniformTID;
			emblemTID = data.emblemTID;
			patchTID = data.patchTID;
			coachTID = data.coachTID;
			masteryTID = data.masteryTID;
			masteryLv = data.masteryLv;
			batters = CopyPlayers(data.batters);
			pitchers = CopyPlayers(data.pitchers);
		}

		static Player[] CopyPlayers(Player[] players)
		{
			if (null == players)
				return null;

			Player[] copy = new Player[players.Length];
			for (int i = 0; i < players.Length; ++i)
				copy[i] = (null != players[i]) ? players[i].Clone() : null;
			return copy;
		}
	}
}
