/// <summary>
/// 작은 선수 카드
/// </summary>
public class PlayerCard_Mini : PlayerCard_Base
{
}
