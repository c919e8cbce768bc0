/// <summary>
/// Declares the farm player slot table with nothing beyond its UnreadTable base.
/// </summary>
public class MyClubFarmPlayerSlotTBL : UnreadTable<MyClubFarmPlayerSlotTBL>
{
}
