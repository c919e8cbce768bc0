using System;
using UnityEngine;

/// <summary>
/// Reads a table's text asset from the resources: one row a line, fields split by tabs.
/// Empty lines and lines starting with '#' (column notes) are skipped.
/// </summary>
public class TableReader
{
	private string[] lines;
	private int lineIndex;

	public bool Open(string path, bool res)
	{
		TextAsset asset = Resources.Load<TextAsset>(path);
		if (null == asset)
			return false;

		lines = asset.text.Split('\n');
		lineIndex = 0;
		return true;
	}

	public bool Open(string path, string file, bool res = false)
	{
		return Open(path + "/" + file, res);
	}

	public bool ReadLine(out string[] elements)
	{
		while (null != lines && lineIndex < lines.Length)
		{
			string line = lines[lineIndex++].TrimEnd('\r');
			if (line.Length == 0 || line[0] == '#')
				continue;

			elements = line.Split('\t');
			return true;
		}

		elements = null;
		return false;
	}

	public void Close()
	{
		lines = null;
	}
}
