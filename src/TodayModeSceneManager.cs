/// <summary>
/// The Today mode sub-scenes (SubSceneManager).
/// </summary>
public class TodayModeSceneManager : SubSceneManager<TodayModeScene, TodayModeSubScene.Type, TodayModeSubScene>
{
}
