/// <summary>
/// Table type with no members of its own; UnreadTable&lt;AssetBundleLoadTBL&gt; supplies
/// everything.
/// </summary>
public class AssetBundleLoadTBL : UnreadTable<AssetBundleLoadTBL>
{
}
