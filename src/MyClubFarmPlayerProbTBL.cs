/// <summary>
/// Declares the farm player probability table with nothing beyond its UnreadTable base.
/// </summary>
public class MyClubFarmPlayerProbTBL : UnreadTable<MyClubFarmPlayerProbTBL>
{
}
