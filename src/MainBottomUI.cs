/// <summary>
/// The bottom menu bar over the scenes; screens that use the whole screen put it away.
/// </summary>
public class MainBottomUI : UIBase
{
	public static MainBottomUI instance = null;

	public static void InActive()
	{
		if (null != instance)
			instance.SetActive(false);
	}
}
