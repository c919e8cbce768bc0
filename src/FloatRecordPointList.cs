using System.Collections.Generic;

/// <summary>
/// Bands of one float record; the first band holding the value gives its points.
/// </summary>
public class FloatRecordPointList : List<FloatRecordPoint>
{
	public int GetPoint(float value)
	{
		foreach (FloatRecordPoint band in this)
		{
			if (band.minValue <= value && value <= band.maxValue)
				return band.point;
		}
		return 0;
	}
}
