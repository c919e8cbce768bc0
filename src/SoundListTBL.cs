/// <summary>
/// The game's sounds by group and play type, read from the "SoundList" table file.
/// Columns: groupType, playType, rescName.
/// </summary>
public class SoundListTBL : Singleton<SoundListTBL>, ITable
{
	private SoundList lstSound = new SoundList("SoundListTBL");

	public bool Initialize()
	{
		return lstSound.Load("TBL/SoundList", false);
	}

	public void Destroy()
	{
		lstSound.Clear();
	}

	public static SoundData GetSound(SoundGroupType groupType, int playType)
	{
		return Inst.lstSound.GetSound(groupType, playType);
	}
}
