/// <summary>
/// Holds the five scoring lists for a pitcher award table and turns a record into points. Unlike
/// the fielder table it is not a singleton; LoadData, ClearData and GetPoint are public instance
/// members, so the starter and reliever tables each own one copy and load it from their own file.
/// Each line carries fifteen columns in five min/max/point groups, for ERA, wins, outs, strikeouts
/// and WHIP, and ERA and WHIP are read as floats.
/// </summary>
public class LeagueAwardPointPitcherTBL
{
	private FloatRecordPointList lstERAPoint = new FloatRecordPointList();

	private Int32RecordPointList lstWinPoint = new Int32RecordPointList();

	private Int32RecordPointList lstOutPoint = new Int32RecordPointList();

	private Int32RecordPointList lstSOPoint = new Int32RecordPointList();

	private FloatRecordPointList lstWHIPPoint = new FloatRecordPointList();

	/// <summary>
	/// Returns only the five counts, with no label; the wrapping tables add their own name around
	/// it.
	/// </summary>
	public new string ToString()
	{
		return string.Format("{0},{1},{2},{3},{4}", new object[]
		{
			this.lstERAPoint.Count,
			this.lstWinPoint.Count,
			this.lstOutPoint.Count,
			this.lstSOPoint.Count,
			this.lstWHIPPoint.Count
		});
	}

	public void ClearData()
	{
		this.lstERAPoint.Clear();
		this.lstWinPoint.Clear();
		this.lstOutPoint.Clear();
		this.lstSOPoint.Clear();
		this.lstWHIPPoint.Clear();
	}

	/// <summary>
	/// Repeated calls append to the existing lists, so ClearData must run first to get a fresh
	/// load.
	/// </summary>
	public bool LoadData(string path, string file)
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open(path, file, false))
		{
			return false;
		}
		while (true)
		{
			string[] elements;
			if (!tableReader.ReadLine(out elements))
			{
				break;
			}
			int i = 0;
			FloatRecordPoint item = new FloatRecordPoint
			{
				minValue = float.Parse(elements[i++], System.Globalization.CultureInfo.InvariantCulture),
				maxValue = float.Parse(elements[i++], System.Globalization.CultureInfo.InvariantCulture),
				point = int.Parse(elements[i++])
			};
			this.lstERAPoint.Add(item);
			Int32RecordPoint item2 = new Int32RecordPoint
			{
				minValue = int.Parse(elements[i++]),
				maxValue = int.Parse(elements[i++]),
				point = int.Parse(elements[i++])
			};
			this.lstWinPoint.Add(item2);
			Int32RecordPoint item3 = new Int32RecordPoint
			{
				minValue = int.Parse(elements[i++]),
				maxValue = int.Parse(elements[i++]),
				point = int.Parse(elements[i++])
			};
			this.lstOutPoint.Add(item3);
			Int32RecordPoint item4 = new Int32RecordPoint
			{
				minValue = int.Parse(elements[i++]),
				maxValue = int.Parse(elements[i++]),
				point = int.Parse(elements[i++])
			};
			this.lstSOPoint.Add(item4);
			FloatRecordPoint item5 = new FloatRecordPoint
			{
				minValue = float.Parse(elements[i++], System.Globalization.CultureInfo.InvariantCulture),
				maxValue = float.Parse(elements[i++], System.Globalization.CultureInfo.InvariantCulture),
				point = int.Parse(elements[i++])
			};
			this.lstWHIPPoint.Add(item5);
		}
		tableReader.Close();
		return true;
	}

	public int GetPoint(IRecord rec)
	{
		int point = 0;
		// Any record that is not a PitcherRecord, including null, scores 0.
		PitcherRecord pitcherRecord = rec as PitcherRecord;
		if (pitcherRecord != null)
		{
			// The five points are added together: 8 for ERA, 4 for wins, 6 for outs, 3 for
			// strikeouts and 2 for WHIP give a total of 23.
			point += this.lstERAPoint.GetPoint(pitcherRecord.ERA);
			point += this.lstWinPoint.GetPoint(pitcherRecord.GetRecord(PitcherRecord.Type.Win));
			point += this.lstOutPoint.GetPoint(pitcherRecord.GetRecord(PitcherRecord.Type.Outs));
			point += this.lstSOPoint.GetPoint(pitcherRecord.GetRecord(PitcherRecord.Type.PStrikeOut));
			point += this.lstWHIPPoint.GetPoint(pitcherRecord.WHIP);
		}
		return point;
	}
}
