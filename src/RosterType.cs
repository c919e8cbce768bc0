/// <summary>
/// Where a card sits in a team: in the lineup, the inventory (bench), storage or the reserve.
/// </summary>
public enum RosterType
{
	None,
	Lineup,
	Inven,
	Storage,
	Reserve,
}
