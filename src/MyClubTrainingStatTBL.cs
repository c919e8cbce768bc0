/// <summary>
/// An empty table class whose whole behaviour comes from UnreadTable.
/// </summary>
public class MyClubTrainingStatTBL : UnreadTable<MyClubTrainingStatTBL>
{
}
