/// <summary>
/// Answer callback of a message box.
/// </summary>
public delegate void dgMsgInvoke(MsgID msgID);
