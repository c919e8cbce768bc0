/// <summary>
/// One live effect of a player tendency: which stat it changes and by how much.
/// </summary>
public class PlayerTendencyEffect
{
	public int statType;
	public int value;
}
