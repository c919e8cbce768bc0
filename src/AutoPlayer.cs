/// <summary>
/// The app playing itself (matches and their result screens) without the user.
/// </summary>
public class AutoPlayer : Singleton<AutoPlayer>
{
	public bool isPlaying { get; private set; }
}
