/// <summary>
/// The account's currencies, as the server numbers them; None (0) means no cost.
/// </summary>
public enum MoneyType
{
	None,
	Gold,
	Cash,
	Mileage,
	MyClubTP,
	MyClubSP,
	MyClubTeamSP,
	ChallengePoint,
	Max
}
