/// <summary>
/// Declares MotionPitchPointTBL on UnreadTable and adds no members of its own.
/// </summary>
public class MotionPitchPointTBL : UnreadTable<MotionPitchPointTBL>
{
}
