using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the registered tables, loads them all on Initialize and empties them on Destroy.
/// </summary>
public class TableManager : Singleton<TableManager>
{
	private List<ITable> tables = new List<ITable>();

	public bool isValid { get; private set; }

	public void Register(ITable table)
	{
		tables.Add(table);
	}

	/// <summary>
	/// A table whose data fails to load stays empty; the others still load.
	/// </summary>
	public void Initialize()
	{
		List<string> failed = new List<string>();
		foreach (ITable table in tables)
		{
			if (!table.Initialize())
				failed.Add(table.GetType().Name);
		}

		if (0 < failed.Count)
			Debug.LogWarningFormat("[TBL] {0} tables not loaded: {1}", failed.Count, string.Join(", ", failed));

		isValid = true;
	}

	/// <summary>
	/// Registrations are dropped too, since AppTables.Initialize registers every group again.
	/// </summary>
	public void Destroy()
	{
		foreach (ITable table in tables)
			table.Destroy();

		tables.Clear();
		isValid = false;
	}
}
