/// <summary>
/// A championship room's state as the lobby list sees it; Idle rooms (state 0) are not listed.
/// </summary>
public enum eChampRoomState
{
	Idle = 0,
}
