/*
 * Both methods pass their arguments unchanged to global::Championship.Utility and return its
 * result as is.
 */
namespace EventMode
{
	public static class Utility
	{
		public static int GetRoundof(int curRound, int maxRound)
		{
			return global::Championship.Utility.GetRoundof(curRound, maxRound);
		}

		public static string GetChampionshipRoundOfName(int roundOf)
		{
			return global::Championship.Utility.GetChampionshipRoundOfName(roundOf);
		}
	}
}
