/// <summary>
/// The quick match sub-scene AppScene loads, numbered as QuickMatchSubSceneX.Type.
/// </summary>
public enum QuickMatchSubSceneType
{
	None = 0,
	AI,
	Random,
	Friend,
}
