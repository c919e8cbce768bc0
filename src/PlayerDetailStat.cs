/// <summary>
/// The 21 detail stats a club card trains and gains from skills, staff and items, in the order
/// the server sends them: pitching (0-6), batting (7-13), defence and running (14-19), then the
/// pitch limit. Loops walk each group from its first to its last value.
/// </summary>
public enum PlayerDetailStat
{
	P_Command_Normal = 0,
	P_STAMINA = 6,
	B_ContactHit = 7,
	B_Traject = 13,
	D_STABILITY = 14,
	D_STEAL = 19,
	P_PitchLimit = 20,
	Max,
}
