namespace Replay.Record
{
	/// <summary>
	/// The batter of a recorded play: his swing and where the ball went.
	/// </summary>
	public class Batter
	{
		public int cardTID;
		public int swingType;
		public int hitResult;
		public int hitBases;
		public int hitDirection;

		public void Reset()
		{
			cardTID = 0;
			swingType = 0;
			hitResult = 0;
			hitBases = 0;
			hitDirection = 0;
		}

		public void Set(Batter data)
		{
			cardTID = data.cardTID;
			swingType = data.swingType;
			hitResult = data.hitResult;
			hitBases = data.hitBases;
			hitDirection = data.hitDirection;
		}
	}
}
