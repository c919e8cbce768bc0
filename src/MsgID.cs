/// <summary>
/// The button a MessageBoxUI was answered with.
/// </summary>
public enum MsgID
{
	Ok,
	Cancel,
	Action,
}
