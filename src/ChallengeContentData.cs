/// <summary>
/// One row of the ChallengeContentList table: tID, modeType, then three setting values.
/// </summary>
public class ChallengeContentData
{
	public ChallengeContentData(int tID, int modeType, params int[] values)
	{
		this.tID = tID;
		this.modeType = modeType;
		this.values = values;
	}

	public int tID { get; private set; }
	public int modeType { get; private set; }
	public int[] values { get; private set; }
}
