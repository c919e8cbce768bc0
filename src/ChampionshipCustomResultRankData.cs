/// <summary>
/// 선수권 커스텀 순위 보상
/// </summary>
public class ChampionshipCustomResultRankData
{
	/// <summary>
	/// Ranks a reward row can name, numbered 0 to 2 from the winner down.
	/// </summary>
	public enum RankType
	{
		Winner = 0,
		Second = 1,
		Roundof4 = 2,
	}

	public int TID;
	public int champMode;
	public int rewardTableID;
	public int memberCountMin;
	public int memberCountMax;
	public RankType rankType;
	public int rewardItemTID;
	public int rewardItemCount;
}
