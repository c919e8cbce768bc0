/// <summary>
/// Text helpers for the download screens.
/// </summary>
public static class CachingUtility
{
	/// <summary>
	/// A byte count as B, KB, MB or GB with one decimal, e.g. 1536 gives "1.5 KB".
	/// </summary>
	public static string GetDataSize(ulong bytes)
	{
		string[] units = { "B", "KB", "MB", "GB" };
		double size = bytes;
		int unit = 0;
		while (1024 <= size && unit < units.Length - 1)
		{
			size /= 1024;
			++unit;
		}
		return (0 == unit) ? string.Format("{0} {1}", bytes, units[0]) : string.Format("{0:0.0} {1}", size, units[unit]);
	}
}
