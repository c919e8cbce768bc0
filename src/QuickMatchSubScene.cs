/// <summary>
/// The quick match screens the mode select opens: the lobby and a match of each opponent kind.
/// </summary>
public abstract class QuickMatchSubScene
{
	public enum Type
	{
		None = 0,
		ModeSelect,
		Match_vsAI,
		Match_vsUser,
		Match_vsFriend,
	}
}
