/// <summary>
/// Tells a screen when the replies it asked for on entry have arrived: the screen sets its flag,
/// each preload reply that no open screen takes counts once, and the flag checks true once its
/// count is reached. Reset clears flags and count.
/// </summary>
public class PacketCacheManager : Singleton<PacketCacheManager>
{
	public enum Flag
	{
		ON_ENTER_MAINMENU,
		ON_ENTER_MYCLUB_MAINMENU,
		ON_ENTER_SCENE_VERSUS_LOBBY,
		ON_ENTER_POPUP_VERSUS_RANK,
	}

	/// <summary>
	/// Replies each flag waits for, by Flag value: the club main menu counts its scout and
	/// auction lists, the versus lobby its lobby info.
	/// </summary>
	private static readonly int[] replyCounts = { 0, 2, 1, 0 };

	private Bit32Flag flags = new Bit32Flag();
	private int count;

	public void SetFlag(Flag flag)
	{
		flags.Active((int)flag);
	}

	public bool CheckFlag(Flag flag)
	{
		return flags.IsActive((int)flag) && replyCounts[(int)flag] <= count;
	}

	public void Counting()
	{
		++count;
	}

	public void Reset()
	{
		flags.Clear();
		count = 0;
	}
}
