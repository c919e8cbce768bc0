/// <summary>
/// A player's streaks over a season, one value per StreakRecordType.
/// </summary>
public class StreakRecord
{
	public struct Value
	{
		public long ongoing;
		public long best;
	}

	public StreakRecord(int cardUID, int cardTID)
	{
		this.cardUID = cardUID;
		this.cardTID = cardTID;
		values = new Value[(int)StreakRecordType.Max];
	}

	private Value[] values;

	public int cardUID { get; private set; }
	public int cardTID { get; private set; }

	public Value this[int type] { get { return values[type]; } }

	/// <summary>
	/// A game that kept the streak adds one; a broken streak starts again from 0.
	/// </summary>
	public void Apply(StreakRecordType type, bool isKept)
	{
		Value value = values[(int)type];
		value.ongoing = isKept ? value.ongoing + 1 : 0;
		if (value.best < value.ongoing)
			value.best = value.ongoing;
		values[(int)type] = value;
	}
}
