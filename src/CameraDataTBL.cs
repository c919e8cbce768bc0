/// <summary>
/// Table type with no members of its own; UnreadTable&lt;CameraDataTBL&gt; supplies everything.
/// </summary>
public class CameraDataTBL : UnreadTable<CameraDataTBL>
{
}
