/// <summary>
/// The quick match sub-scenes (SubSceneManager).
/// </summary>
public class QuickMatchSceneManagerX : SubSceneManager<QuickMatchSceneX, QuickMatchSubSceneX.Type, QuickMatchSubSceneX>
{
}
