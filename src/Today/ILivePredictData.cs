namespace Today
{
	/// <summary>
	/// Live prediction data kept by match number.
	/// </summary>
	public interface ILivePredictData
	{
		int matchNumber { get; }
	}
}
