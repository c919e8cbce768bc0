using UnityEngine;

/// <summary>
/// The registered UI colours by ID: the colour table's rows.
/// </summary>
public static class ColorRegister
{
	public static int colorSize { get { return ContentsColorTBL.GetDicData().Count; } }

	public static Color GetColor(int colorID)
	{
		return ContentsColorTBL.GetColor(colorID);
	}
}
