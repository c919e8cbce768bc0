namespace Challenge
{
	/// <summary>
	/// The weekly content's plays: those done of those allowed.
	/// </summary>
	public class PlayCountState
	{
		public PlayCountState()
		{
		}

		public PlayCountState(int curr, int max)
		{
			this.curr = curr;
			this.max = max;
		}

		public int curr { get; private set; }
		public int max { get; private set; }
	}
}
