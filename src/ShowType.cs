/// <summary>
/// Depth layer a UI is shown on; Default is the scene layer under every popup.
/// </summary>
public enum ShowType
{
	Default = 1,
}
