/// <summary>
/// Download group of the patch: needed before play, the base content, and optional content.
/// </summary>
public enum PatchPhase
{
	Essential,
	Base,
	Optional,
}
