/// <summary>
/// A player's record summed over seasons.
/// </summary>
public class TotalRecord : IRecord
{
	public int uniqueID { get; private set; }
	public int cardTID { get; private set; }
	public int teamTID { get; private set; }
	public RecordType recordType { get { return RecordType.Total; } }
}
