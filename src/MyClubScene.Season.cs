/// <summary>
/// The season and match hooks of the MyClub root.
/// </summary>
public partial class MyClubScene
{
	/// <summary>
	/// Goes where the schedule says the season continues.
	/// </summary>
	public bool ChangeSeasonScene(LeagueSeason.NextRound nextRound)
	{
		switch (nextRound)
		{
			case LeagueSeason.NextRound.GoToMain:
			case LeagueSeason.NextRound.GoToPostSeason:
				return ChangeSubScene(MyClubSubScene.Type.SeasonLoad);
			case LeagueSeason.NextRound.GoToFinish:
				return ChangeSubScene(MyClubSubScene.Type.SeasonResult);
			case LeagueSeason.NextRound.GoToSimulation:
				return ChangeSubScene(MyClubSubScene.Type.SeasonMatchQuick);
		}
		return false;
	}

	/// <summary>
	/// The season match the server started is played in the game scene.
	/// </summary>
	public void OnMatchStart()
	{
		GameData.OnMatchMode(Match.GameMode.MyClub, Match.GameSubMode.MyClub_Season);
		GameLoadingPageUI.Open();
		AppScene.Load(SceneType.GamePlayScene, false);
	}
}
