/// <summary>
/// What a refresh is for; the value is the RefreshUI key the screens register under (0 item
/// lists, 1 points and money, 2 the account's look, 3 the mail box and rooms).
/// </summary>
public partial class RefreshUI
{
	public enum REFRESH_TYPE
	{
		INVEN_NEW_ITEM_ICON,
		GOODS,
		USER_INFO,
		MAIL_NEW_MESSAGE_ICON,
	}

	public static void Refresh(REFRESH_TYPE type)
	{
		Refresh((int)type);
	}
}
