/// <summary>
/// What a NetworkAction queued by a connection thread reports to the frame loop.
/// </summary>
public enum NETWORK_ACTION
{
	CONNECT,
	DISCONNECT,
	RECV,
}
