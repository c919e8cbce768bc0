namespace Unit
{
	/// <summary>
	/// Direction a FlowText scrolls its text.
	/// </summary>
	public enum FlowDir
	{
		Left,
		Right,
		Up,
		Down,
	}
}
