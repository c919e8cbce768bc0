/// <summary>
/// 내구단 씬 데이터
/// </summary>
public class MyClubSceneDataBase
{
}
