/// <summary>
/// The answer to a match invitation: REGIST accepts it.
/// </summary>
public enum ENUM_INVITE_RESPONDE
{
	CANCEL = 0,
	REGIST,
	REFUSE,
}
