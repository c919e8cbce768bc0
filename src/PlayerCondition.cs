using System;

/// <summary>
/// A card's condition: its weekly pattern, the steps added on top of it, and the state it is
/// in today.
/// </summary>
public class PlayerCondition
{
	/// <summary>
	/// Today's state is the pattern's state for the day, moved up by the added steps.
	/// </summary>
	public PlayerCondition(int conditionTID, int addCount, DayOfWeek dayOfWeek)
	{
		this.addCount = addCount;
		conditionData = PlayerConditionTBL.GetData(conditionTID);
		if (null == conditionData)
		{
			today = ConditionState.Max;
			return;
		}

		int state = (int)conditionData.dayStates[(int)dayOfWeek] - addCount;
		today = (ConditionState)Math.Max((int)ConditionState.Best, Math.Min((int)ConditionState.Worst, state));
	}

	public PlayerConditionData conditionData { get; private set; }
	public int addCount { get; private set; }
	public ConditionState today { get; private set; }

	/// <summary>
	/// A card below normal condition can be raised.
	/// </summary>
	public bool isNeedUp { get { return ConditionState.Normal < today && ConditionState.Max != today; } }

	/// <summary>
	/// The server's condition replaces the state the card had today.
	/// </summary>
	public void Refresh(int condition, int prevToday)
	{
		today = (ConditionState)condition;
	}
}
