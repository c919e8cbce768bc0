/// <summary>
/// One row of the PlayerBaseRecord table: a card's real-life season record values.
/// </summary>
public class PlayerBaseRecordData
{
	public int cardTID;
	public float[] baseRecord;
}
