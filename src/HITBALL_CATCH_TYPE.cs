/// <summary>
/// How a batted ball is fielded, from the infield out.
/// </summary>
public enum HITBALL_CATCH_TYPE
{
	None = 0,
	Grounder,
	InfieldFly,
	LineDrive,
	InfieldHit,
	EasyOutfieldFly_Short,
	EasyOutfieldFly_Long,
	HardOutfieldFly,
	OutfieldHit_Short,
	OutfieldHit_Long,
	HomeRun,
	Foul,
}
