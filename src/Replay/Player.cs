namespace Replay
{
	/// <summary>
	/// A player of a recorded team: his card and what it carried into the match.
	/// </summary>
	public class Player
	{
		public int TID;
		public int training;
		public int[] skillTID;
		public int condition;
		public int[] addStat;

		public Player Clone()
		{
			Player player = new Player();
			player.TID = TID;
			player.training = training;
			player.skillTID = (null != skillTID) ? (int[])skillTID.Clone() : null;
			player.condition = condition;
			player.addStat = (null != addStat) ? (int[])addStat.Clone() : null;
			return player;
		}
	}
}
