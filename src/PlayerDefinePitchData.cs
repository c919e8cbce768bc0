/// <summary>
/// One row of the PlayerDefinePitch table.
/// </summary>
public class PlayerDefinePitchData
{
	public int pitchID;
	public string engName;
	public int nameStringID;
}
