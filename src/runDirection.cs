/// <summary>
/// Where a runner runs or stands. Each block of four follows base order, so RunTo2B is RunTo1B + 1 and OnBase1B is RunTo1B + 4.
/// </summary>
public enum runDirection
{
	None = 0,
	RunTo1B,
	RunTo2B,
	RunTo3B,
	RunToH,
	OnBase1B,
	OnBase2B,
	OnBase3B,
	OnBaseH,
	RunTo1B_1P_J,
	RunTo2B_1P_J,
	RunTo3B_1P_J,
	OnBatterBox,
}
