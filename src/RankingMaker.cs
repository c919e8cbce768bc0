/// <summary>
/// Gives standard competition ranks to values fed in sorted order: equal values share a rank and
/// the next different value skips the shared places (10, 8, 8, 5 -> 1, 2, 2, 4). Start resets it
/// for a new list.
/// </summary>
public class RankingMaker
{
	private int count;
	private int lastRank;
	private float lastValue;

	public void Start()
	{
		count = 0;
		lastRank = 0;
		lastValue = 0f;
	}

	public int GetRanking(float value)
	{
		count++;

		if (1 == count || lastValue != value)
		{
			lastRank = count;
			lastValue = value;
		}

		return lastRank;
	}
}
