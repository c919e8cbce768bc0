/*
 * Keeps runs, hits and errors for each side in a Record, with a per-inning list in which inning N
 * sits at index N-1. SetInning, AddScore and SetInningScore pad the batting side's list with zeros
 * before writing, and those writes keep runs equal to the sum of the list. Clone copies both
 * records deeply.
 */
using System.Collections.Generic;

namespace Match
{
	/// <summary>
	/// Runs by inning for both sides, and the current inning. The away side bats in the top half,
	/// the home side in the bottom half.
	/// </summary>
	public class GameScoreboard
	{
		public class Record
		{
			public int runs;
			public int hits;
			public int errors;
			public List<int> inningScore = new List<int>();

			/// <summary>
			/// The inning list is copied into a new list, so later scoring on the original leaves
			/// the clone unchanged.
			/// </summary>
			public Record Clone()
			{
				Record clone = new Record();
				clone.runs = runs;
				clone.hits = hits;
				clone.errors = errors;
				clone.inningScore.AddRange(inningScore);
				return clone;
			}
		}

		public GameScoreboard()
		{
			awayRecord = new Record();
			homeRecord = new Record();
			inning = 1;
			inningType = InningType.Top;
		}

		public int inning { get; private set; }
		public InningType inningType { get; private set; }
		public Record awayRecord { get; private set; }
		public Record homeRecord { get; private set; }

		public int awayScore { get { return awayRecord.runs; } }
		public int homeScore { get { return homeRecord.runs; } }

		Record GetRecord(InningType type)
		{
			return (type == InningType.Top) ? awayRecord : homeRecord;
		}

		public void SetInning(int inning, InningType type)
		{
			this.inning = inning;
			inningType = type;

			Record record = GetRecord(type);
			// Pads to the inning's length: entering inning 3 with an empty list adds three zeros.
			while (record.inningScore.Count < inning)
			{
				record.inningScore.Add(0);
			}
		}

		/// <summary>
		/// Adds runs to the side batting in the half inning type, in the current inning.
		/// </summary>
		public void AddScore(int value, InningType type)
		{
			Record record = GetRecord(type);
			while (record.inningScore.Count < inning)
			{
				record.inningScore.Add(0);
			}
			// AddScore writes to the stored current inning, not to one passed in.
			record.inningScore[inning - 1] += value;
			record.runs += value;
		}

		public void SetInningScore(int inning, InningType type, int value)
		{
			Record record = GetRecord(type);
			while (record.inningScore.Count < inning)
			{
				record.inningScore.Add(0);
			}
			// Adjusts runs by the change rather than adding the value: if inning 2 held 1 and is
			// set to 4, runs grows by 3.
			record.runs += value - record.inningScore[inning - 1];
			record.inningScore[inning - 1] = value;
		}

		public void AddHit(InningType type)
		{
			GetRecord(type).hits += 1;
		}

		public void AddError(InningType type)
		{
			// The error is charged to the fielding side.
			GetRecord(type == InningType.Top ? InningType.Bottom : InningType.Top).errors += 1;
		}

		public int GetInningScore(int inning, InningType type)
		{
			Record record = GetRecord(type);
			// An inning of zero or less, or one not reached yet, reads as 0 rather than throwing.
			return (0 < inning && inning <= record.inningScore.Count) ? record.inningScore[inning - 1] : 0;
		}

		public int GetInningScore(int inning, bool isAway)
		{
			return GetInningScore(inning, isAway ? InningType.Top : InningType.Bottom);
		}

		public object Clone()
		{
			GameScoreboard clone = new GameScoreboard();
			clone.inning = inning;
			clone.inningType = inningType;
			clone.awayRecord = awayRecord.Clone();
			clone.homeRecord = homeRecord.Clone();
			return clone;
		}
	}
}
