/// <summary>
/// Table type with no members of its own; UnreadTable&lt;DHitCatchMotion_Fence_PlayTBL&gt; supplies
/// everything.
/// </summary>
public class DHitCatchMotion_Fence_PlayTBL : UnreadTable<DHitCatchMotion_Fence_PlayTBL>
{
}
