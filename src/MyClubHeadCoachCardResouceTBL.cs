/// <summary>
/// Declares the head coach card resource table with nothing beyond its UnreadTable base.
/// </summary>
public class MyClubHeadCoachCardResouceTBL : UnreadTable<MyClubHeadCoachCardResouceTBL>
{
}
