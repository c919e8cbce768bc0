namespace QuickMatch
{
	/// <summary>
	/// The opponents of a quick match; the value indexes the per-mode records.
	/// </summary>
	public enum Mode
	{
		vsCom = 0,
		vsUser,
		vsFriend,
		Max,
	}
}
