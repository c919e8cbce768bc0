namespace Match
{
	/// <summary>
	/// The background music the match plays through; the app registers its player.
	/// </summary>
	public static class GameSound
	{
		public static ISoundBGM soundBGM { get; private set; }

		public static void RegisterBGMSound(ISoundBGM bgm)
		{
			soundBGM = bgm;
		}

		public static void RemoveBGMSound()
		{
			soundBGM = null;
		}
	}
}
