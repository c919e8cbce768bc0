using UnityEngine;
using LitJson;

/// <summary>
/// Address of the game server, read from a text resource holding {"ip": "...", "port": n}.
/// </summary>
public class ServerConfig
{
	public string ip = "127.0.0.1";
	public int port;

	public static ServerConfig Load(string resourcePath)
	{
		ServerConfig config = new ServerConfig();
		TextAsset asset = Resources.Load<TextAsset>(resourcePath);
		if (null == asset)
		{
			Debug.LogErrorFormat("[ServerConfig] {0} not found", resourcePath);
			return config;
		}

		JsonData json = JsonMapper.ToObject(asset.text);
		config.ip = (string)json["ip"];
		config.port = (int)json["port"];
		return config;
	}

	public string GetServerIP()
	{
		return ip;
	}

	public int GetServerPort()
	{
		return port;
	}
}
