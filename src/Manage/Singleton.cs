namespace Manage
{
	/// <summary>
	/// The shared-instance base under the Manage name (Manage.Singleton&lt;Manage.AssetManager&gt;).
	/// </summary>
	public class Singleton<T> : global::Singleton<T> where T : class
	{
	}
}
