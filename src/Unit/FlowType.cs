namespace Unit
{
	/// <summary>
	/// Where a FlowText's scroll ends: when the text's end or the mask's end is reached.
	/// </summary>
	public enum FlowType
	{
		EndOfText,
		EndOfMask,
	}
}
