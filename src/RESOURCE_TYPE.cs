/// <summary>
/// Kind of asset AssetManager loads; each kind has its own folder under Resources.
/// </summary>
public enum RESOURCE_TYPE
{
	UI,
	Texture,
	UITexture,
}
