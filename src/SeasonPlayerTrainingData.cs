/// <summary>
/// The training a season AI pitcher or batter has at a level.
/// </summary>
public class SeasonPlayerTrainingData
{
	public int level;
	public bool isPitcher;
	public int trainingCount;
	public int[] addStats;
}
