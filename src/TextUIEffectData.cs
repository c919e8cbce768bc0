/// <summary>
/// One row of the TextUIEffect table.
/// </summary>
public class TextUIEffectData
{
	public int TID;
	public int defaultColorTID;
	public int gradientTID;
	public int outlineTID;
	public int shadowTID;
}
