/// <summary>
/// A pitcher's throwing hand and arm angle.
/// </summary>
public enum PlayerPitcherHand
{
	R_Over,
	R_Side,
	R_Under,
	L_Over,
	L_Side,
	L_Under,
}
