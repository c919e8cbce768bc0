/// <summary>
/// A careless pitch: one left over the plate or thrown wild. Max means none.
/// </summary>
public enum CarelessPitchType
{
	MiddleHang = 0,
	Wild,
	Max,
}
