/// <summary>
/// A record of one player: which card, for which team, and what kind of record it is.
/// </summary>
public interface IRecord
{
	int uniqueID { get; }
	int cardTID { get; }
	int teamTID { get; }
	RecordType recordType { get; }
}
