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

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			TextUIEffectData data = new TextUIEffectData();
			int i = 0;
			data.TID = int.Parse(elements[i++]);
			data.defaultColorTID = int.Parse(elements[i++]);
			data.gradientTID = int.Parse(elements[i++]);
			data.outlineTID = int.Parse(elements[i++]);
			data.shadowTID = int.Parse(elements[i++]);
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
