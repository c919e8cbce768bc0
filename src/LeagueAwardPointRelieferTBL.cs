/// <summary>
/// Scores records with the LeagueAwardPointReliefer table. It is a singleton that loads that file
/// into its own LeagueAwardPointPitcherTBL and passes clearing and the static GetPoint on to it.
/// </summary>
public class LeagueAwardPointRelieferTBL : Singleton<LeagueAwardPointRelieferTBL>, ITable
{
	private LeagueAwardPointPitcherTBL tbl = new LeagueAwardPointPitcherTBL();

	public new string ToString()
	{
		return string.Format("LeagueAwardPointRelieferTBL({0})", new object[]
		{
			this.tbl.ToString()
		});
	}

	public bool Initialize()
	{
		return this.tbl.LoadData("TBL", "LeagueAwardPointReliefer");
	}

	public void Destroy()
	{
		this.tbl.ClearData();
	}

	public static int GetPoint(IRecord rec)
	{
		return Singleton<LeagueAwardPointRelieferTBL>.Inst.tbl.GetPoint(rec);
	}
}
