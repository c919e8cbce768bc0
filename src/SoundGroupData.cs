/// <summary>
/// One row of the SoundGroup table.
/// </summary>
public class SoundGroupData
{
	public SoundGroupType groupType;
	public float volume;
}
