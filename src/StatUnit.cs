/// <summary>
/// A value per PlayerDetailStat: a card's added stats from one source (training, skill, staff,
/// item...).
/// </summary>
public class StatUnit
{
	public int[] detailStats { get; private set; }

	private StatUnit()
	{
		detailStats = new int[(int)PlayerDetailStat.Max];
	}

	public static StatUnit Build()
	{
		return new StatUnit();
	}

	public int Get(PlayerDetailStat stat)
	{
		return detailStats[(int)stat];
	}

	public void Set(PlayerDetailStat stat, int value)
	{
		detailStats[(int)stat] = value;
	}

	public void Add(PlayerDetailStat stat, int value)
	{
		detailStats[(int)stat] += value;
	}

	public void Clear()
	{
		System.Array.Clear(detailStats, 0, detailStats.Length);
	}
}
