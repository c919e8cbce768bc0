namespace Match
{
	/// <summary>
	/// Plays a whole match through at once, the computer on both sides, with no screen.
	/// </summary>
	public class MatchSimulator
	{
		const int maxStep = 200000;

		public MatchSimulator(GameManager gm)
		{
			gameMgr = gm;
		}

		GameManager gameMgr;

		/// <summary>
		/// Runs the states until the match is left; the result is then in the mode's data.
		/// </summary>
		public bool Play()
		{
			gameMgr.StartGame();
			for (int step = 0; step < maxStep; ++step)
			{
				gameMgr.Update();
				if (gameMgr.GetGameState() == GameStateType.GameExit)
					return true;
			}

			UnityEngine.Debug.LogError("[SIMULATION] the match did not end.");
			return false;
		}
	}
}
