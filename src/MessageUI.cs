/// <summary>
/// Short message line of the UI root, made by MainUI.SettingUI.
/// </summary>
public class MessageUI : UIBase
{
	public static MessageUI main = null;
}
