/// <summary>
/// One row of the TeamResource table.
/// </summary>
public class TeamResourceData
{
	/// <summary>
	/// Key of the row; the fields after it are plain strings, stored as given with no parsing or
	/// checks.
	/// </summary>
	public int TID;
	public string emblem_64;
	public string emblem_340;
	public string emblem_410;
	public string emblem_430;
	public string emblem_700;
	public string emblemBG_410;
	public string userInfoBG;
	public string userInfoClubBG;
	public string lobbyRescName;
	public string createBG;
	public string mainBatterImage;
	public string mainPitcherImage;
}
