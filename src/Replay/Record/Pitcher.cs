/*
 * Holds one recorded pitch. Reset zeroes every field, and Set copies all four from another pitch,
 * which must not be null.
 */
namespace Replay.Record
{
	/// <summary>
	/// The pitch of a recorded play.
	/// </summary>
	public class Pitcher
	{
		public int cardTID;
		public int pitchTID;
		public float ballSpeed;
		public int zone;

		public void Reset()
		{
			cardTID = 0;
			pitchTID = 0;
			ballSpeed = 0f;
			zone = 0;
		}

		public void Set(Pitcher data)
		{
			cardTID = data.cardTID;
			pitchTID = data.pitchTID;
			ballSpeed = data.ballSpeed;
			zone = data.zone;
		}
	}
}
