/// <summary>
/// States of the login scene's sequence, from the SDK step through patching to the login.
/// </summary>
public enum LoginSequence
{
	SEQ_SDK,
	SEQ_ANALISYS_PATCH,
	SEQ_ESSENTIAL_PATCH,
	SEQ_TUTORIAL_COMPLETE,
	SEQ_PATCH,
	SEQ_OPTIONAL_PATCH,
	SEQ_CACHING,
	SEQ_PATCH_COMPLETE,
	SEQ_CONNECT_SERVER,
	SEQ_LOGIN,
	ERROR,
}
