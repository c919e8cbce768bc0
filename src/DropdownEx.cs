using UnityEngine.UI;

/// <summary>
/// The game's dropdown; it is used as UGUI's Dropdown is.
/// </summary>
public class DropdownEx : Dropdown
{
}
