/// <summary>
/// One row of the PlayerCondition table: a weekly condition pattern, one state per day from
/// Sunday to Saturday.
/// </summary>
public class PlayerConditionData
{
	public int tID;
	public ConditionState[] dayStates = new ConditionState[7];
}
