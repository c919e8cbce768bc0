using System.Collections.Generic;

/// <summary>
/// The items a message box shows, in order.
/// </summary>
public class ItemUnits
{
	private List<ItemUnitEx> units = new List<ItemUnitEx>();

	public int count { get { return units.Count; } }

	public ItemUnitEx this[int index] { get { return units[index]; } }

	public void Add(ItemUnitEx itemUnit)
	{
		units.Add(itemUnit);
	}
}
