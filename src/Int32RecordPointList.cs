using System.Collections.Generic;

/// <summary>
/// Bands of one count record; the first band holding the value gives its points.
/// </summary>
public class Int32RecordPointList : List<Int32RecordPoint>
{
	public int GetPoint(int value)
	{
		foreach (Int32RecordPoint band in this)
		{
			if (band.minValue <= value && value <= band.maxValue)
				return band.point;
		}
		return 0;
	}
}
