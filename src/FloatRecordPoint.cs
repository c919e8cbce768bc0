/// <summary>
/// A band of a float record (average, ERA...) and the award points it gives.
/// </summary>
public class FloatRecordPoint
{
	public float minValue;
	public float maxValue;
	public int point;
}
