/// <summary>
/// The MyClub sub-scenes (SubSceneManager).
/// </summary>
public class MyClubSceneManager : SubSceneManager<MyClubScene, MyClubSubScene.Type, MyClubSubScene>
{
}
