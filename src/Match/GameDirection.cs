namespace Match
{
	/// <summary>
	/// The in-game scene playing for an event of the match (a home run, a score...).
	/// </summary>
	public class GameDirection
	{
		public IngameDirectionType curDirection { get; private set; }
		public bool isSkip { get; private set; }

		public void PlayDirection(IngameDirectionType type, bool bSkip)
		{
			curDirection = type;
			isSkip = bSkip;
		}

		public void Stop()
		{
			curDirection = IngameDirectionType.None;
		}
	}
}
