/// <summary>
/// One row of the ChallengeContentAttribute table: tID, modeType, then eight setting values.
/// </summary>
public class ChallengeAttributeData
{
	public ChallengeAttributeData(int tID, int modeType, params int[] values)
	{
		this.tID = tID;
		this.modeType = modeType;
		this.values = values;
	}

	public int tID { get; private set; }
	public int modeType { get; private set; }
	public int[] values { get; private set; }
}
