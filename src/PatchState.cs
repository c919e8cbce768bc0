/// <summary>
/// Step AssetManager.ExecutePatch runs: read the patch list, load the cached bundles, or download.
/// </summary>
public enum PatchState
{
	AnalisysPatchList,
	CachingPatch,
	DownloadPatch,
}
