using LitJson;
using UnityEngine;

/// <summary>
/// App settings read at start: the version strings from the resource AppConfig, then the
/// player's stored game settings.
/// </summary>
public static class AppConfig
{
	public class AppConfigData
	{
		public string gameVersion = string.Empty;
		public string aosVersion = string.Empty;
		public string oneVersion = string.Empty;
	}

	public static AppConfigData appConfigData { get; private set; }

	public static void Setting()
	{
		TextAsset asset = Resources.Load<TextAsset>("AppConfig");
		appConfigData = (null != asset) ? JsonMapper.ToObject<AppConfigData>(asset.text) : new AppConfigData();

		GameSetting.Initialize();
	}
}
