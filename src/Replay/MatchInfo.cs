/*
 * Holds a recorded match's setup as public fields. Set copies every field from another instance,
 * and Reset copies from a fresh one, which returns all ints to 0 and both flags to false.
 */
namespace Replay
{
	/// <summary>
	/// The setup of a recorded match.
	/// </summary>
	public class MatchInfo
	{
		public int gameNo;
		public int gameRule;
		public int gameLevel;
		public int playRuleType;
		public int gameMode;
		public int gameSubMode;
		public int playType;
		public int stadiumTID;
		public int weatherTID;
		public int timeTID;
		public bool isWithDH;
		public bool isTieBreaking;

		public void Reset()
		{
			Set(new MatchInfo());
		}

		/// <summary>
		/// data must not be null. Every field is copied by hand, so a new field also needs a line
		/// here.
		/// </summary>
		public void Set(MatchInfo data)
		{
			gameNo = data.gameNo;
			gameRule = data.gameRule;
			gameLevel = data.gameLevel;
			playRuleType = data.playRuleType;
			gameMode = data.gameMode;
			gameSubMode = data.gameSubMode;
			playType = data.playType;
			stadiumTID = data.stadiumTID;
			weatherTID = data.weatherTID;
			timeTID = data.timeTID;
			isWithDH = data.isWithDH;
			isTieBreaking = data.isTieBreaking;
		}
	}
}
