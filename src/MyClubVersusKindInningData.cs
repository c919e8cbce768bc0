/// <summary>
/// An inning count a versus mode can be played in.
/// </summary>
public class MyClubVersusKindInningData
{
	public int tID;
	public int type;
	public int stringID;
	public bool isOn;
}
