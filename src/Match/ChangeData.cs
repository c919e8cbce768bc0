namespace Match
{
	/// <summary>
	/// A substitution asked for during play: the card coming in and the card going out.
	/// </summary>
	public class ChangeData
	{
		public int inCardTID;
		public int outCardTID;

		public ChangeData(int inCardTID, int outCardTID)
		{
			this.inCardTID = inCardTID;
			this.outCardTID = outCardTID;
		}
	}
}
