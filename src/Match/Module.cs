namespace Match
{
	/// <summary>
	/// The match the play modules run.
	/// </summary>
	public static class Module
	{
		public static GameManager gameMgr;
	}
}
