/// <summary>
/// Baseball rate formulas from counted records.
/// </summary>
public static class RecordCalc
{
	/// <summary>
	/// At bats: plate appearances less sacrifices, walks and hit-by-pitches.
	/// </summary>
	public static int AB(int bat, int sacrificeHit, int balls, int ballD)
	{
		return bat - sacrificeHit - balls - ballD;
	}

	public static int HIT(int hit1, int hit2, int hit3, int homerun)
	{
		return hit1 + hit2 + hit3 + homerun;
	}

	/// <summary>
	/// Bases on balls: walks plus hit-by-pitches.
	/// </summary>
	public static int BSD(int balls, int ballD)
	{
		return balls + ballD;
	}

	public static float AVG(int hit, int ab)
	{
		return 0 >= ab ? 0f : (float)hit / ab;
	}

	public static float OBP(int hit, int ab, int balls, int ballD, int sacrificeHit)
	{
		int pa = ab + balls + ballD + sacrificeHit;
		return 0 >= pa ? 0f : (float)(hit + balls + ballD) / pa;
	}

	public static float SLG(int hit, int ab, int hit2, int hit3, int homerun)
	{
		return 0 >= ab ? 0f : (float)(hit + hit2 + 2 * hit3 + 3 * homerun) / ab;
	}

	public static float OPS(float obp, float slg)
	{
		return obp + slg;
	}

	/// <summary>
	/// Earned run average over nine innings, from outs recorded.
	/// </summary>
	public static float ERA(int runs, int outs)
	{
		return 0 >= outs ? 0f : runs * 27f / outs;
	}

	/// <summary>
	/// Walks and hits per inning pitched, from outs recorded.
	/// </summary>
	public static float WHIP(int hits, int balls, int outs)
	{
		return 0 >= outs ? 0f : (hits + balls) * 3f / outs;
	}
}
