/*
 * Loads the TodayModeDefine table into a list of integers, one per row, taken from each row's
 * first column. The static GetData then serves those values by enum index. Initialize must run
 * before GetData, or every lookup falls into the out-of-range branch and returns 0. Destroy
 * empties the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TodayModeDefineTBL : Singleton<TodayModeDefineTBL>, ITable
{
	/// <summary>
	/// Row values in file order; GetData indexes this list with the TodayModeDefine value cast to
	/// int.
	/// </summary>
	private List<int> data = null;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public TodayModeDefineTBL() : base()
	{
		data = new List<int>();
	}

	/// <summary>
	/// 文字列化
	/// </summary>
	/// <returns>文字列</returns>
	new public string ToString()
	{
		return string.Format("TodayModeDefineTBL({0})", data.Count);
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public bool Initialize()
	{
		return LoadData("TBL", "TodayModeDefine");
	}

	/// <summary>
	/// 終了
	/// </summary>
	public void Destroy()
	{ 
		data.Clear();
	}

	/// <summary>
	/// データ読み込み
	/// </summary>
	/// <param name="path">path</param>
	/// <param name="file">file name</param>
	/// <returns>true:success</returns>
	private bool LoadData(string path, string file)
	{
		//-----
		TableReader tableReader = new TableReader();

		if (!tableReader.Open(path, file, false))
		{
			return false;
		}

		string[] words;

		while (tableReader.ReadLine(out words))
		{
			// Only the first column is read, and int.Parse throws FormatException on a non-numeric
			// cell.
			data.Add(int.Parse(words[0]));
		}

		tableReader.Close();

		// Three rows are expected; any other count is only logged, and loading still reports
		// success.
		if(data.Count != 3)
        {
			Debug.LogErrorFormat("[TBL] {0} : NOT matched define count !! Please check text file !!", Singleton<TodayModeDefineTBL>.Inst.ToString());
		}

		return true;
	}

	/// <summary>
	///  データ情報の取得
	/// </summary>
	/// <param name="type">TodayModeDefine</param>
	/// <returns>define</returns>
	public static int GetData(TodayModeDefine type)
    {
		// With three rows loaded, types that cast to 0, 1 or 2 index the list; a type of 3 or more
		// logs an error and yields 0.
		if(Singleton<TodayModeDefineTBL>.Inst.data.Count <= (int)type)
        {
			Debug.LogErrorFormat("[TBL] {0} : define({1}) find failed!", Singleton<TodayModeDefineTBL>.Inst.ToString(), type);
			return 0;
		}

		return Singleton<TodayModeDefineTBL>.Inst.data[(int)type];
	}
}
