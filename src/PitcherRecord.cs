using UnityEngine;

/// <summary>
/// A pitcher's counted record, kept like BatterRecord: one count per Type slot.
/// </summary>
public class PitcherRecord : IRecord
{
	/// <summary>
	/// Each value is the slot index in record; RecordMax bounds loops and the indexer.
	/// </summary>
	public enum Type
	{
		Game = 0,
		Win,
		Lose,
		Save,
		Hold,
		Outs,
		OpponentBat,
		PHit,
		PHomerun,
		PRuns,
		PER,
		PStrikeOut,
		PBalls,
		PBallD,
		PitchCount,
		CG,
		SHO,
		QS,
		RecordMax,
		Max = RecordMax,
	}

	public PitcherRecord() : this(0, 0, 0)
	{
	}

	public PitcherRecord(int _uID, int _TID, int _teamTID)
	{
		uniqueID = _uID;
		cardTID = _TID;
		teamTID = _teamTID;
		record = new int[(int)Type.RecordMax];
	}

	public int uniqueID { get; private set; }
	public int cardTID { get; private set; }
	public int teamTID { get; private set; }
	public RecordType recordType { get { return RecordType.Pitcher; } }
	public int[] record { get; private set; }
	public byte position { get; private set; }
	/// <summary>
	/// The pitching order the record was made at; 0 when not set.
	/// </summary>
	public byte lineup { get; set; }

	public void Reset()
	{
		for (int i = 0; i < record.Length; ++i)
			record[i] = 0;
	}

	public void AddRecord(Type type, int value = 1)
	{
		if (0 < value)
			record[(int)type] += value;
	}

	/// <summary>
	/// Like BatterRecord.SetRecord, zero or negative values are ignored.
	/// </summary>
	public void SetRecord(Type type, int value)
	{
		if (0 < value)
			record[(int)type] = value;
	}

	public int GetRecord(Type type)
	{
		return record[(int)type];
	}

	public int this[int index]
	{
		get { return (index < 0 || (int)Type.RecordMax <= index) ? 0 : record[index]; }
		set { if (0 <= index && index < (int)Type.RecordMax) record[index] = value; }
	}

	public float ERA { get { return RecordCalc.ERA(GetRecord(Type.PER), GetRecord(Type.Outs)); } }
	public float WHIP { get { return RecordCalc.WHIP(GetRecord(Type.PHit), GetRecord(Type.PBalls), GetRecord(Type.Outs)); } }

	public void SetTeamTID(int _teamTID)
	{
		teamTID = _teamTID;
	}

	public void SetBaseInfo(int _position)
	{
		position = (byte)_position;
	}

	public void Add(PitcherRecord objRecord)
	{
		for (int i = 0; i < (int)Type.RecordMax; ++i)
			AddRecord((Type)i, objRecord[i]);
	}

	public static int CompareByWin(PitcherRecord left, PitcherRecord right) { return CompareDesc(left.GetRecord(Type.Win), right.GetRecord(Type.Win)); }
	public static int CompareBySave(PitcherRecord left, PitcherRecord right) { return CompareDesc(left.GetRecord(Type.Save), right.GetRecord(Type.Save)); }
	public static int CompareByHold(PitcherRecord left, PitcherRecord right) { return CompareDesc(left.GetRecord(Type.Hold), right.GetRecord(Type.Hold)); }
	public static int CompareByPStrikeOut(PitcherRecord left, PitcherRecord right) { return CompareDesc(left.GetRecord(Type.PStrikeOut), right.GetRecord(Type.PStrikeOut)); }

	/// <summary>
	/// Lower is better: the smaller ERA comes first, then the one with more outs.
	/// </summary>
	public static int CompareByERA(PitcherRecord left, PitcherRecord right)
	{
		int result = left.ERA.CompareTo(right.ERA);
		return 0 != result ? result : CompareDesc(left.GetRecord(Type.Outs), right.GetRecord(Type.Outs));
	}

	public static int CompareByWHIP(PitcherRecord left, PitcherRecord right)
	{
		int result = left.WHIP.CompareTo(right.WHIP);
		return 0 != result ? result : CompareDesc(left.GetRecord(Type.Outs), right.GetRecord(Type.Outs));
	}

	static int CompareDesc(int left, int right)
	{
		return right.CompareTo(left);
	}
}
