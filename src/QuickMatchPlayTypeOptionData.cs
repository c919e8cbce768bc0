/// <summary>
/// One row of the QuickMatchPlayTypeOption table.
/// </summary>
public class QuickMatchPlayTypeOptionData
{
	public int tID;
	public PlayRuleType playRuleType;
}
