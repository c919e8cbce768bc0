
/*
 * Records one situation event in a game: its sequence number, inning, the card involved, its
 * position and related values. Clone copies all nine fields into a new instance. ToString joins
 * them into a single line. CompareBySequence orders events by ascending sequence for List.Sort.
 */
namespace Match
{
	public class GameSituationInfo 
	{
		public int			sequence;
		public int			inning;
		public InningType	inningType;
		public int			cardTID;
		public GameSituationType situation;
		public PlayerPosition position;
		public int 			index;
		public int 			overall;
		public int 			extraValue;

		public GameSituationInfo()
		{
		}

		public GameSituationInfo Clone()
		{
			GameSituationInfo dataInfo = new GameSituationInfo();
			dataInfo.sequence		= this.sequence;
			dataInfo.inning			= this.inning;
			dataInfo.inningType		= this.inningType;
			dataInfo.cardTID		= this.cardTID;
			dataInfo.situation		= this.situation;
			dataInfo.position		= this.position;
			dataInfo.index			= this.index;
			dataInfo.overall		= this.overall;
			dataInfo.extraValue		= this.extraValue;

			return dataInfo;
		}
		
		public string ToString()
		{
			// Prints the sequence before the colon and the other eight fields after it, separated
			// by commas.
			return string.Format("{0} : {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}", 
				sequence, inning, inningType, cardTID, situation, position, index, overall, extraValue);
		}

		public static int CompareBySequence(GameSituationInfo left, GameSituationInfo right)
		{
			if (left.sequence > right.sequence)
				return 1;
			else if (left.sequence < right.sequence)
				return -1;
			else
				return 0;
		}
	}
}
