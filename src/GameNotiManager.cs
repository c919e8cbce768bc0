using System.Collections.Generic;

/// <summary>
/// The account's game notifications: the messages the notification boxes list, and the icons
/// (badges) by kind.
/// </summary>
public class GameNotiManager : Singleton<GameNotiManager>
{
	private List<GameNotification> messages = new List<GameNotification>();
	private Dictionary<GameNotiType, GameNotification> icons = new Dictionary<GameNotiType, GameNotification>();

	public int notiMessageCount { get { return messages.Count; } }

	/// <summary>
	/// How many of the messages are still shown.
	/// </summary>
	public int notiShowMsgCount { get { return messages.FindAll(m => m.isShow).Count; } }

	public GameNotification GetNotiMessage(int index)
	{
		return (0 <= index && index < messages.Count) ? messages[index] : null;
	}

	/// <summary>
	/// Drops the messages of a kind once the player acted on one.
	/// </summary>
	public void DelNotiMessage(GameNotiType type)
	{
		messages.RemoveAll(m => type == m.notiType);
	}

	public void ClearNotiMessage()
	{
		messages.Clear();
	}

	public GameNotification FindNotiIcon(GameNotiType type)
	{
		GameNotification noti;
		return icons.TryGetValue(type, out noti) ? noti : null;
	}
}
