namespace User
{
	/// <summary>
	/// A list entry that a filter tab can sort by kind.
	/// </summary>
	public interface IFilter
	{
		int filterType { get; }
	}
}
