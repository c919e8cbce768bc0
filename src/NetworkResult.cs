/// <summary>
/// Outcome of a connect or a disconnect, handed to the callbacks of NetworkCallBack.
/// </summary>
public class NetworkResult
{
	public bool bResult;
	public SERVER_TYPE serverType;

	public NetworkResult(bool _bResult, SERVER_TYPE _serverType)
	{
		bResult = _bResult;
		serverType = _serverType;
	}
}
