/// <summary>
/// A card's position: the three pitcher roles, the eight fielders and the designated hitter,
/// numbered as the server sends them.
/// </summary>
public enum PlayerPosition
{
	SP,
	RP,
	CP,
	C,
	FB,
	SB,
	TB,
	SS,
	LF,
	CF,
	RF,
	DH,
	Max,

	Catcher = C,
}
