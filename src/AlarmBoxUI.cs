/// <summary>
/// Alarm box of the UI root (mission alarms, match invitations).
/// </summary>
public class AlarmBoxUI : UIBase
{
	public static AlarmBoxUI instance = null;

	public AlarmBox.AlarmType alarmType { get; private set; }

	/// <summary>
	/// An invitation is pending while its box is open.
	/// </summary>
	public bool isInviting { get { return isActive && AlarmBox.AlarmType.Invite == alarmType; } }
}
