/// <summary>
/// The ways a card can be promoted.
/// </summary>
public enum UpgradeType
{
	UPGRADE = 0,
}
