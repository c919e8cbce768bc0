/// <summary>
/// One row of the PlayerDefineTendency table.
/// </summary>
public class PlayerDefineTendencyData
{
	public int TID;
	public string name;
	public int descTID;
	public bool isSpecial;
}
