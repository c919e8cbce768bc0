/// <summary>
/// The large player card (details, trades).
/// </summary>
public class PlayerCard_Large : PlayerCard_Base
{
}
