/// <summary>
/// Table type with no members of its own; UnreadTable&lt;AnimationShadowTBL&gt; supplies
/// everything.
/// </summary>
public class AnimationShadowTBL : UnreadTable<AnimationShadowTBL>
{
}
