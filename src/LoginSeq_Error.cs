/// <summary>
/// LoginScene Sequence State - Error
/// </summary>

public class LoginSeq_Error : LoginSceneSequenceState
{
	/// <summary>
	/// Marker state with no behavior on enter, execute or exit.
	/// </summary>
	public LoginSeq_Error(TStateManager<LoginSequence> mgr, LoginScene scene) : base(mgr, scene) { }
}
