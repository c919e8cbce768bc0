/// <summary>
/// The normal-size player card (lists, picks).
/// </summary>
public class PlayerCard_Normal : PlayerCard_Base
{
}
