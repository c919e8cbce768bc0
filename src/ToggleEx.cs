using UnityEngine.UI;

/// <summary>
/// The game's toggle; it is used as UGUI's Toggle is.
/// </summary>
public class ToggleEx : Toggle
{
}
