/// <summary>
/// Where assets come from: the app's own Resources, or bundles patched from the server.
/// </summary>
public enum BundleMode
{
	resources,
	patch,
}
