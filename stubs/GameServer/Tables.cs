// Stand-in for the game server: the few rows of the game's own tables (Resources/TBL beside it) that its answers follow.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GameServer
{
	/// <summary>
	/// Reads a table as the game ships it: tab-separated rows, '#' lines are column notes.
	/// </summary>
	public static class Tables
	{
		static Dictionary<string, List<int[]>> cache = new Dictionary<string, List<int[]>>();

		/// <summary>
		/// The rows of a table of numbers; empty when the file is missing.
		/// </summary>
		public static List<int[]> Rows(string name)
		{
			List<int[]> rows;
			if (cache.TryGetValue(name, out rows))
				return rows;

			rows = new List<int[]>();
			string path = Path.Combine(AppContext.BaseDirectory, "Resources", "TBL", name + ".txt");
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					if (line.Length == 0 || line.StartsWith("#"))
						continue;
					rows.Add(line.Split('\t').Select(f => int.TryParse(f, out int v) ? v : 0).ToArray());
				}
			}
			cache[name] = rows;
			return rows;
		}
	}
}
