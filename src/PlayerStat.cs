/// <summary>
/// A card's ability values: batting (B_), running (R_), defence (D_) and pitching (P_); the
/// last group are the four summary values the lineup graphs average.
/// </summary>
public enum PlayerStat
{
	B_Contact,
	B_Power,
	B_BattingEye,
	B_Reflex,
	B_Speed,
	R_Sense,
	D_Defense,
	D_Throw,
	P_Velo,
	P_Control,
	P_BallPower,
	P_Move,
	P_Stamina,
	P_Mental,
	Max,

	B_Cont = B_Contact,

	Power = Max + 1,
	Contact,
	Speed,
	Field,
	Stuff,
	Control,
	StealingRes,
	Pitch,
}
