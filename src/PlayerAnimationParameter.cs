/*
 * Stores named bool and int animator values in two dictionaries. Setting a name overwrites its
 * value. Getting a name never set returns false or 0 rather than throwing, because TryGetValue
 * leaves the default. Clear empties both dictionaries.
 */
using System.Collections.Generic;

/// <summary>
/// The animator parameters of a player model, by name.
/// </summary>
public class PlayerAnimationParameter
{
	Dictionary<string, bool> bools = new Dictionary<string, bool>();
	Dictionary<string, int> ints = new Dictionary<string, int>();

	public void SetBool(string name, bool value)
	{
		bools[name] = value;
	}

	public bool GetBool(string name)
	{
		bool value;
		bools.TryGetValue(name, out value);
		return value;
	}

	public void SetInt(string name, int value)
	{
		ints[name] = value;
	}

	public int GetInt(string name)
	{
		int value;
		ints.TryGetValue(name, out value);
		return value;
	}

	public void Clear()
	{
		bools.Clear();
		ints.Clear();
	}
}
