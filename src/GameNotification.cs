/// <summary>
/// One game notification: its kind, how many there are, and whether it is still shown.
/// </summary>
public class GameNotification
{
	public GameNotiType notiType;
	public int notiCount;
	public bool isShow;
}
