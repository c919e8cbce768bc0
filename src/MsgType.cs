/// <summary>
/// Button layout of a MessageBoxUI.
/// </summary>
public enum MsgType
{
	Ok,
	OkCancel,
	OkAction,
	Cancel,
}
