namespace Match
{
	/// <summary>
	/// The tutorial match: played like a single match, with the tutorial screens over it.
	/// </summary>
	public class SingleTutorialModule : SinglePlayModule
	{
		public override PlayModuleType GetModuleType()
		{
			return PlayModuleType.SingleTutorial;
		}
	}
}
