namespace QuickMatch
{
	/// <summary>
	/// Whether each side of a friend match is ready to start.
	/// </summary>
	public class PrepareInfo
	{
		public bool isHomeReady;
		public bool isAwayReady;

		public bool isAllReady { get { return isHomeReady && isAwayReady; } }

		public void Initialize()
		{
			Clear();
		}

		public void Clear()
		{
			isHomeReady = false;
			isAwayReady = false;
		}
	}
}
