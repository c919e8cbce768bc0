/// <summary>
/// One row of a sound table: the sound a group's play type plays, an audio clip under Resources.
/// </summary>
public class SoundData
{
	public SoundGroupType groupType;
	public int playType;
	public string rescName;
}
