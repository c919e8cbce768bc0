/// <summary>
/// A card's condition on a given day, best first; Max means none.
/// </summary>
public enum ConditionState
{
	Best,
	Good,
	Normal,
	Bad,
	Worst,
	Max,
}
