/// <summary>
/// Sizes of the patch phases still to download, from the analysed patch list. With the assets in
/// Resources the list is empty.
/// </summary>
public static class PatchAnalisysManager
{
	public static ulong GetPatchFileSize(params PatchPhase[] phases)
	{
		return 0;
	}
}
