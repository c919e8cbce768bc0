/// <summary>
/// The match lengths a game can be played at: one, four or nine innings, or a tie-break.
/// </summary>
public enum PlayRuleType
{
	Inning1,
	Inning4,
	Inning9,
	TieBreaking,
	Max,
}
