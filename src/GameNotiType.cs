/// <summary>
/// Kind of game notification; the value is the CommonMessageTBL row of its message.
/// </summary>
public enum GameNotiType
{
	None,
	ShopFree,
}
