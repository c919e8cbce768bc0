/// <summary>
/// 선수권 참가비 옵션
/// </summary>
public class ChampionshipCostOptionData
{
	public int TID;
	public int align;
	public int guestCostType;
	public int guestCost;
}
