using UnityEngine;

/// <summary>
/// The registered UI colours by ID: the colour table's rows.
/// </summary>
public static class ColorRegister
{
	public static int colorSize
	{
		get
		{
			// No skin group is current until one is chosen: nothing registered.
			var dic = ContentsColorTBL.GetDicData();
			return (null == dic) ? 0 : dic.Count;
		}
	}

	public static Color GetColor(int colorID)
	{
		return ContentsColorTBL.GetColor(colorID);
	}
}
