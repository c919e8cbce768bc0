/// <summary>
/// Marks a state of the login scene's sequence.
/// </summary>
public interface ILoginSequence
{
	TStateManager<LoginSequence> sequenceMgr { get; }
	LoginScene scene { get; }
}
