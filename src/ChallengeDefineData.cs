/// <summary>
/// The single row of the ChallengeCommonDefine table.
/// </summary>
public class ChallengeDefineData
{
	public ChallengeDefineData(params int[] values)
	{
		this.values = values;
	}

	public int[] values { get; private set; }
}
