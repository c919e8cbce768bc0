namespace AccountCreate
{
	/// <summary>
	/// Result of checking an account name: accepted, or why it was refused.
	/// </summary>
	public enum NameCheck
	{
		None,
		Success,
		Length,
		Invalid,
		Filter,
		Duplicate,
		Error,
	}
}
