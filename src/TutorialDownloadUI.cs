/// <summary>
/// Shown over the tutorial match while the game's data downloads behind it.
/// </summary>
public class TutorialDownloadUI : UIBase
{
}
