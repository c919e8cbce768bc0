/// <summary>
/// Tells a screen when the replies it asked for on entry have arrived: the screen sets its flag,
/// which starts its wait afresh (earlier flags and counts are dropped), each preload reply that no
/// open screen takes counts once, and the flag checks true once its count is reached. Reset
/// clears flags and count.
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
	/// Replies each flag waits for, by Flag value, those its screen's sender asks for: the main
	/// menu its today and season briefs, the club main menu its scout and auction lists and the
	/// season brief, the versus lobby (and the versus result going back to it) its lobby info and
	/// three rank lists.
	/// </summary>
	private static readonly int[] replyCounts = { 2, 3, 4, 0 };

	private Bit32Flag flags = new Bit32Flag();
	private int count;

	public void SetFlag(Flag flag)
	{
		Reset();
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
