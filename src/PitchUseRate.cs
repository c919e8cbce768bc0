using System.Collections.Generic;

/// <summary>
/// The pitches a pitcher throws, each with a use weight; picks one at random by weight.
/// </summary>
public class PitchUseRate
{
	protected class Entry
	{
		public PitchType type;
		public int pitchTID;
		public int rate;
	}

	protected List<Entry> entries = new List<Entry>();

	public int count { get { return entries.Count; } }

	/// <summary>
	/// The first pitch added (the fastball) is weighted double.
	/// </summary>
	protected void AddPitchType(PitchType type, int pitchTID)
	{
		Entry entry = new Entry();
		entry.type = type;
		entry.pitchTID = pitchTID;
		entry.rate = (0 == entries.Count) ? 2 : 1;
		entries.Add(entry);
	}

	public int GetRandomPitchTID()
	{
		int total = 0;
		foreach (Entry entry in entries)
			total += entry.rate;

		if (total <= 0)
			return 0;

		int pick = UnityEngine.Random.Range(0, total);
		foreach (Entry entry in entries)
		{
			if (pick < entry.rate)
				return entry.pitchTID;
			pick -= entry.rate;
		}
		return entries[entries.Count - 1].pitchTID;
	}
}
