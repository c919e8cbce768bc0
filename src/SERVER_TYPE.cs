/// <summary>
/// The servers the client keeps a connection to, one connection each. SERVER_MAX counts them and
/// stands for "no server chosen".
/// </summary>
public enum SERVER_TYPE
{
	GSERVER,		// game server: account, modes (PROTOCOL_TYPE)
	ASERVER,		// match-room server (PROTOCOL_TYPE_AX)
	BSERVER,
	CSERVER,		// (PROTOCOL_TYPE_CX)
	CHAMPSERVER,	// championship server (PROTOCOL_TYPE_CHX)
	SERVER_MAX,
}
