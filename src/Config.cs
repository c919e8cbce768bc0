/// <summary>
/// Game-wide settings.
/// </summary>
public static class Config
{
	/// <summary>
	/// Innings a scoreboard shows.
	/// </summary>
	public static readonly int gameMaxInning = 12;

	/// <summary>
	/// Game server address, from the resource ServerConfig.
	/// </summary>
	public static ServerConfig serverConfig = ServerConfig.Load("ServerConfig");
}
