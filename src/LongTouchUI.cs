/// <summary>
/// Long-press overlay of the UI root, made last by MainUI.SettingUI so it draws over every box.
/// </summary>
public class LongTouchUI : UIBase
{
	public static LongTouchUI instance = null;
}
