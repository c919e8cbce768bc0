/// <summary>
/// Scores records with the LeagueAwardPointStarter table. It is a singleton that loads that file
/// into its own LeagueAwardPointPitcherTBL and passes clearing and the static GetPoint on to it.
/// </summary>
public class LeagueAwardPointStarterTBL : Singleton<LeagueAwardPointStarterTBL>, ITable
{
	private LeagueAwardPointPitcherTBL tbl = new LeagueAwardPointPitcherTBL();

	public new string ToString()
	{
		return string.Format("LeagueAwardPointStarterTBL({0})", new object[]
		{
			this.tbl.ToString()
		});
	}

	public bool Initialize()
	{
		return this.tbl.LoadData("TBL", "LeagueAwardPointStarter");
	}

	public void Destroy()
	{
		this.tbl.ClearData();
	}

	public static int GetPoint(IRecord rec)
	{
		return Singleton<LeagueAwardPointStarterTBL>.Inst.tbl.GetPoint(rec);
	}
}
