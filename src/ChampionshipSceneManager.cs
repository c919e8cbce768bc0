/// <summary>
/// The championship sub-scenes (SubSceneManager).
/// </summary>
public class ChampionshipSceneManager : SubSceneManager<ChampionshipScene, ChampionshipSubScene.Type, ChampionshipSubScene>
{
}
