/// <summary>
/// One row of the TeamList table.
/// </summary>
public class TeamListData
{
	public int teamTID;
	public int teamGroupTID;
	public int year;
	public int stringID;
	public int teamGround;
	public int teamUniform;
	public int foundationYear;
	public int championshipCount;

	/// <summary>
	/// TID is another name for teamTID.
	/// </summary>
	public int TID { get { return teamTID; } }
	/// <summary>
	/// The name is looked up from stringID on every read.
	/// </summary>
	public string name { get { return Manage.Utility.GetString(stringID); } }
	/// <summary>
	/// The group row is fetched from TeamGroupTBL on every read and may be whatever that lookup
	/// returns for a missing TID.
	/// </summary>
	public TeamGroupData teamGroupData { get { return TeamGroupTBL.GetData(teamGroupTID); } }
}
