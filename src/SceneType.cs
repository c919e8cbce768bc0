/// <summary>
/// Scenes loaded by name through AppScene. The values are fixed: QuickMatch.Utility packs a scene
/// type into the low byte of its invite table (0x02 login, 0x06 club, 0x0C match).
/// </summary>
public enum SceneType
{
	LogoScene = 1,
	LoginScene = 2,
	MainMenuScene = 4,
	QuickMatchSceneX = 5,
	MyClubScene = 6,
	ChampionshipScene = 10,
	ChallengeScene = 11,
	GamePlayScene = 12,
	TodayModeScene = 13,
}
