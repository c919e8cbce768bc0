/// <summary>
/// A card's real-life season record, as the PlayerBaseRecord table holds it.
/// </summary>
public class RealRecord : IRecord
{
	public RealRecord(int cardTID, float[] baseRecord)
	{
		this.cardTID = cardTID;
		this.baseRecord = baseRecord;
	}

	public int uniqueID { get { return 0; } }
	public int cardTID { get; private set; }
	public int teamTID { get { return 0; } }
	public RecordType recordType { get { return RecordType.Real; } }
	public float[] baseRecord { get; private set; }
}
