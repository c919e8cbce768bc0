/*
 * Reads the single row of the ChampionshipDefine file into an int array indexed by
 * ChampionshipDefineData, and GetData returns one rule value from it.
 */
using UnityEngine;

/// <summary>
/// Championship rules read from the single row of the "ChampionshipDefine" table file.
/// </summary>
public class ChampionshipDefineTBL : Singleton<ChampionshipDefineTBL>, ITable
{
	private int[] data;

	public ChampionshipDefineTBL()
	{
		// Sized by ChampionshipDefineData.Max, so any rule the file does not fill stays 0.
		data = new int[(int)ChampionshipDefineData.Max];
	}

	public bool Initialize()
	{
		return LoadData("TBL", "ChampionshipDefine");
	}

	public void Destroy()
	{
	}

	private bool LoadData(string path, string file)
	{
		TableReader tableReader = new TableReader();
		if (tableReader.Open(path, file) == false)
			return false;

		string[] ary;
		// 한줄만 사용
		if (tableReader.ReadLine(out ary) == true)
		{
			// Extra columns are ignored; a shorter row leaves the remaining rules at 0.
			for (int i = 0; i < ary.Length && i < data.Length; ++i)
				data[i] = int.Parse(ary[i]);
		}
		tableReader.Close();

		return true;
	}

	public static int GetData(ChampionshipDefineData ruleValue)
	{
		// A rule past the array logs an error and returns 0, the same value as an unset rule.
		if (Inst.data.Length <= (int)ruleValue)
		{
			Debug.LogErrorFormat("[TBL] ChampionshipDefine : rule({0}) find failed!", ruleValue);
			return 0;
		}

		return Inst.data[(int)ruleValue];
	}
}
