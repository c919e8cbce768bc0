/// <summary>
/// The kinds of pitch a pitcher can have, one slot each.
/// </summary>
public enum PitchType
{
	FourSeam = 0,
	TwoSeam,
	Slider,
	Curve,
	ChangeUp,
	Sinker,
	Cutter,
	Fork,
	Max,
}
