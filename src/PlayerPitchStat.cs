/// <summary>
/// One pitch of a pitcher: its table ID and how often the pitcher throws it.
/// </summary>
public class PlayerPitchStat
{
	public PitchType pitchType;
	public int pitchTID;
	public int useRate;

	public PlayerPitchStat(PitchType pitchType, int pitchTID, int useRate)
	{
		this.pitchType = pitchType;
		this.pitchTID = pitchTID;
		this.useRate = useRate;
	}
}
