using System.Collections.Generic;

/// <summary>
/// Text effect sets of the UI labels (colour, gradient, outline, shadow), read from the "TextUIEffect" table file.
/// Columns: TID, defaultColorTID, gradientTID, outlineTID, shadowTID.
/// </summary>
public class TextUIEffectTBL : Singleton<TextUIEffectTBL>, ITable
{
	private List<TextUIEffectData> lst = new List<TextUIEffectData>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "TextUIEffect", false))
			return false;

		string[] array;
		while (tableReader.ReadLine(out array))
		{
			TextUIEffectData data = new TextUIEffectData();
			int num = 0;
			data.TID = int.Parse(array[num++]);
			data.defaultColorTID = int.Parse(array[num++]);
			data.gradientTID = int.Parse(array[num++]);
			data.outlineTID = int.Parse(array[num++]);
			data.shadowTID = int.Parse(array[num++]);
			lst.Add(data);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		lst.Clear();
	}

	public static TextUIEffectData GetData(int TID)
	{
		return Inst.lst.Find(a => a.TID == TID);
	}
}
