using System.Collections.Generic;

/// <summary>
/// One team's player records for a match or a season: a batter and a pitcher record per card.
/// </summary>
public class TeamRecord
{
	public TeamRecord(int userID, int teamTID, bool isUserTeam)
	{
		this.userID = userID;
		this.teamTID = teamTID;
		this.isUserTeam = isUserTeam;
		batterRecords = new List<BatterRecord>();
		pitcherRecords = new List<PitcherRecord>();
	}

	public int userID { get; private set; }
	public int teamTID { get; private set; }
	public bool isUserTeam { get; private set; }
	public List<BatterRecord> batterRecords { get; private set; }
	public List<PitcherRecord> pitcherRecords { get; private set; }

	/// <summary>
	/// The card's batter record, made on first use.
	/// </summary>
	public BatterRecord MakeBatterRecord(int uniqueID, int cardTID, int teamTID)
	{
		BatterRecord record = batterRecords.Find(a => a.uniqueID == uniqueID && a.cardTID == cardTID);
		if (null == record)
		{
			record = new BatterRecord(uniqueID, cardTID, teamTID);
			batterRecords.Add(record);
		}
		return record;
	}

	/// <summary>
	/// The card's pitcher record, made on first use.
	/// </summary>
	public PitcherRecord MakePitcherRecord(int uniqueID, int cardTID, int teamTID)
	{
		PitcherRecord record = pitcherRecords.Find(a => a.uniqueID == uniqueID && a.cardTID == cardTID);
		if (null == record)
		{
			record = new PitcherRecord(uniqueID, cardTID, teamTID);
			pitcherRecords.Add(record);
		}
		return record;
	}

	/// <summary>
	/// Adds the card TIDs of the pitchers credited with a hold.
	/// </summary>
	public void GatherHoldPitcherIDs(ref List<int> list)
	{
		foreach (PitcherRecord record in pitcherRecords)
		{
			if (0 < record.GetRecord(PitcherRecord.Type.Hold))
				list.Add(record.cardTID);
		}
	}

	public void Reset()
	{
		batterRecords.Clear();
		pitcherRecords.Clear();
	}
}
