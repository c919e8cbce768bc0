/// <summary>
/// What an item does when held or used; the currencies share MoneyType's numbers.
/// </summary>
public enum ItemEffectType
{
	None,
	Gold,
	Cash,
	Mileage,
	MyClubTP,
	MyClubSP,
	MyClubTeamSP,
	ChallengePoint,
	CardPack
}
