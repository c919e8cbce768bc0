/// <summary>
/// Table type with no members of its own; UnreadTable&lt;BallPhysicsConstantsTBL&gt; supplies
/// everything.
/// </summary>
public class BallPhysicsConstantsTBL : UnreadTable<BallPhysicsConstantsTBL>
{
}
