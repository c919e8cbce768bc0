namespace Manage
{
	/// <summary>
	/// The asset loader under the Manage name; it loads as the global AssetManager does.
	/// </summary>
	public class AssetManager : global::AssetManager
	{
	}
}
