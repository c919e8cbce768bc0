/// <summary>
/// Declares no members of its own, so all its behaviour comes from
/// UnreadTable&lt;HitCameraMovementTBL&gt;.
/// </summary>
public class HitCameraMovementTBL : UnreadTable<HitCameraMovementTBL>
{
}
