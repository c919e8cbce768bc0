/// <summary>
/// 선수권 사용 선수(로스터) 옵션
/// </summary>
public class ChampionshipPlayerTypeOptionData
{
	public int TID;
	public int orderNo;
	public int nameStringID;
	public Championship.RosterType rosterType;
	public int rosterTID;
}
