/// <summary>
/// The player card of the detail views; its player is read for the stat lines beside it.
/// </summary>
public class PlayerCard_Detail : PlayerCard_Large
{
}
