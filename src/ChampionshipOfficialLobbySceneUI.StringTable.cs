/// <summary>
/// Slots of the lobby's unit_Strings (UnitStringUI) that InitString fills.
/// </summary>
public partial class ChampionshipOfficialLobbySceneUI
{
	private enum eStringTable
	{
		Name,
		Title,
	}
}
