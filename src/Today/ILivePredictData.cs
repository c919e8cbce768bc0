namespace Today
{
	public interface ILivePredictData
	{
	}
}
