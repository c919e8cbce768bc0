/// <summary>
/// Scores a batter's record for a league award by adding up points from five lookup lists: batting
/// average, hits, home runs, RBI and stolen bases. Each table line carries one min/max/point triple
/// for each of the five lists, so LoadData keeps all five lists the same length, with one entry per
/// line. GetPoint is static and reads the singleton instance, so Initialize must fill the lists
/// first; Destroy clears all five.
/// </summary>
public class LeagueAwardPointFielderTBL : Singleton<LeagueAwardPointFielderTBL>, ITable
{
	private FloatRecordPointList lstAVGPoint = new FloatRecordPointList();

	private Int32RecordPointList lstHitPoint = new Int32RecordPointList();

	private Int32RecordPointList lstHRPoint = new Int32RecordPointList();

	private Int32RecordPointList lstRBIPoint = new Int32RecordPointList();

	private Int32RecordPointList lstSBPoint = new Int32RecordPointList();

	/// <summary>
	/// This hides object.ToString instead of overriding it, so only calls made through this type
	/// show the five list counts, for example LeagueAwardPointFielderTBL(4,4,4,4,4).
	/// </summary>
	public new string ToString()
	{
		return string.Format("LeagueAwardPointFielderTBL({0},{1},{2},{3},{4})", new object[]
		{
			this.lstAVGPoint.Count,
			this.lstHitPoint.Count,
			this.lstHRPoint.Count,
			this.lstRBIPoint.Count,
			this.lstSBPoint.Count
		});
	}

	public bool Initialize()
	{
		return this.LoadData("TBL", "LeagueAwardPointFielder");
	}

	public void Destroy()
	{
		this.lstAVGPoint.Clear();
		this.lstHitPoint.Clear();
		this.lstHRPoint.Clear();
		this.lstRBIPoint.Clear();
		this.lstSBPoint.Clear();
	}

	private bool LoadData(string path, string file)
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
			// Each line needs fifteen columns in five groups of min, max and point. For example, a
			// line starting 0.3,1.0,10,150,200,5 gives an average entry from 0.3 to 1.0 worth 10
			// and a hit entry from 150 to 200 worth 5.
			int i = 0;
			FloatRecordPoint floatRecordPoint = new FloatRecordPoint();
			// Average bounds are parsed as float, using the invariant number format.
			floatRecordPoint.minValue = float.Parse(elements[i++], System.Globalization.CultureInfo.InvariantCulture);
			floatRecordPoint.maxValue = float.Parse(elements[i++], System.Globalization.CultureInfo.InvariantCulture);
			floatRecordPoint.point = int.Parse(elements[i++]);
			this.lstAVGPoint.Add(floatRecordPoint);
			Int32RecordPoint int32RecordPoint = new Int32RecordPoint();
			int32RecordPoint.minValue = int.Parse(elements[i++]);
			int32RecordPoint.maxValue = int.Parse(elements[i++]);
			int32RecordPoint.point = int.Parse(elements[i++]);
			this.lstHitPoint.Add(int32RecordPoint);
			Int32RecordPoint int32RecordPoint2 = new Int32RecordPoint();
			int32RecordPoint2.minValue = int.Parse(elements[i++]);
			int32RecordPoint2.maxValue = int.Parse(elements[i++]);
			int32RecordPoint2.point = int.Parse(elements[i++]);
			this.lstHRPoint.Add(int32RecordPoint2);
			Int32RecordPoint int32RecordPoint3 = new Int32RecordPoint();
			int32RecordPoint3.minValue = int.Parse(elements[i++]);
			int32RecordPoint3.maxValue = int.Parse(elements[i++]);
			int32RecordPoint3.point = int.Parse(elements[i++]);
			this.lstRBIPoint.Add(int32RecordPoint3);
			Int32RecordPoint int32RecordPoint4 = new Int32RecordPoint();
			int32RecordPoint4.minValue = int.Parse(elements[i++]);
			int32RecordPoint4.maxValue = int.Parse(elements[i++]);
			int32RecordPoint4.point = int.Parse(elements[i++]);
			this.lstSBPoint.Add(int32RecordPoint4);
		}
		tableReader.Close();
		return true;
	}

	public static int GetPoint(IRecord rec)
	{
		int point = 0;
		// Any record that is not a BatterRecord, including null, scores 0.
		BatterRecord batterRecord = rec as BatterRecord;
		if (batterRecord != null)
		{
			// Each category adds its own list's point independently: if the five lists give 10, 5,
			// 0, 3 and 2, the total is 20.
			point += Singleton<LeagueAwardPointFielderTBL>.Inst.lstAVGPoint.GetPoint(batterRecord.AVG);
			point += Singleton<LeagueAwardPointFielderTBL>.Inst.lstHitPoint.GetPoint(batterRecord.HIT);
			point += Singleton<LeagueAwardPointFielderTBL>.Inst.lstHRPoint.GetPoint(batterRecord.GetRecord(BatterRecord.Type.Homerun));
			point += Singleton<LeagueAwardPointFielderTBL>.Inst.lstRBIPoint.GetPoint(batterRecord.GetRecord(BatterRecord.Type.RBI));
			point += Singleton<LeagueAwardPointFielderTBL>.Inst.lstSBPoint.GetPoint(batterRecord.GetRecord(BatterRecord.Type.StealSuccess));
		}
		return point;
	}
}
