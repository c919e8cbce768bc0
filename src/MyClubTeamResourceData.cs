/// <summary>
/// A club team's lobby art.
/// </summary>
public class MyClubTeamResourceData
{
	public int teamGroupTID;
	public string lobbyRescName;
}
