namespace Match
{
	/// <summary>
	/// The tutorial match: played like a single match, with the tutorial screens over it. Once the
	/// user picks a practice (batting or pitching) he keeps that part over the changes of sides.
	/// </summary>
	public class SingleTutorialModule : SinglePlayModule
	{
		bool isPractice;
		bool isBatting;

		public override PlayModuleType GetModuleType()
		{
			return PlayModuleType.SingleTutorial;
		}

		public void SetPractice(bool isBatting)
		{
			isPractice = true;
			this.isBatting = isBatting;
			ApplyPractice();
		}

		void ApplyPractice()
		{
			attackTeam.controlType = isBatting ? ControlType.Player : ControlType.AI;
			defenseTeam.controlType = isBatting ? ControlType.AI : ControlType.Player;
		}

		protected override void OnEnterChangeInning()
		{
			base.OnEnterChangeInning();
			if (isPractice)
				ApplyPractice();
		}
	}
}
