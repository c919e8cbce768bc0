/// <summary>
/// Moves to a game content from a mission, notice or menu link. A move TID is the main menu
/// content (MainMenuEntryUI.Contents) times 1000 plus its page, e.g. 4000 is the event match's
/// first page.
/// </summary>
public static class AppMove
{
	public static void Action(int moveSceneTID)
	{
		MainMenuEntryUI.Contents contents = (MainMenuEntryUI.Contents)(moveSceneTID / 1000);
		int index = moveSceneTID % 1000;

		switch (contents)
		{
			case MainMenuEntryUI.Contents.QuickMatch:
				AppScene.Load(SceneType.QuickMatchSceneX, index + 1, true);
				break;
			case MainMenuEntryUI.Contents.MyClub:
				AppScene.Load(SceneType.MyClubScene, true);
				break;
			case MainMenuEntryUI.Contents.EventMatch:
				Singleton<ChampionshipManager>.Inst.joinInfo.isRoomEnter = false;
				AppScene.Load(SceneType.ChampionshipScene, (int)((0 == index) ? ChampionshipSubScene.Type.OfficialLobby : ChampionshipSubScene.Type.CustomLobby), true);
				break;
			case MainMenuEntryUI.Contents.Challenge:
				AppScene.Load(SceneType.ChallengeScene, 0);
				break;
			case MainMenuEntryUI.Contents.Today:
				AppScene.Load(SceneType.TodayModeScene, index + 1, true);
				break;
		}
	}
}
