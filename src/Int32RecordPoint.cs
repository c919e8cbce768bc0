/// <summary>
/// A band of a count record (hits, wins...) and the award points it gives.
/// </summary>
public class Int32RecordPoint
{
	public int minValue;
	public int maxValue;
	public int point;
}
