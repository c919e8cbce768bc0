namespace Match
{
	/// <summary>
	/// Highlights: the computer plays both sides and the user watches, the pitches going by at the
	/// watching speed.
	/// </summary>
	public class SingleHighlightModule : SinglePlayModule
	{
		public SingleHighlightModule() : base() { }

		public override bool Initialize(GameManager gm)
		{
			base.Initialize(gm);

			gm.awayTeam.controlType = ControlType.AI;
			gm.homeTeam.controlType = ControlType.AI;
			gameCamera.SetLock(false);
			return true;
		}

		public override PlayModuleType GetModuleType()
		{
			return PlayModuleType.SingleHighlight;
		}

		protected override float CalcTimeScale(GameStateType state)
		{
			switch (state)
			{
				case GameStateType.Throw:
					return GameSpeedTBL.GetData(GameSpeedType.AutoPlay_Throw_Speed);
				case GameStateType.Ready2Hit:
				case GameStateType.ThrowWait:
					return GameSpeedTBL.GetData(GameSpeedType.AutoPlay_Speed);
				default:
					return GameSpeedTBL.GetData(GameSpeedType.AutoPlay_Defense_Speed);
			}
		}
	}
}
