/// <summary>
/// The trade points a card's trainings are worth.
/// </summary>
public class MyClubTrainingCombinatePointData
{
	public int count;
	public int point;
}
