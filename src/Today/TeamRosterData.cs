namespace Today
{
	/// <summary>
	/// A player of a real team's lineup: his card, batting order and position.
	/// </summary>
	public class TeamRosterData
	{
		public int teamTID;
		public int cardTID;
		public int order;
		public int positionID;
	}
}
