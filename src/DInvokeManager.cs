using System;
using System.Collections.Generic;

/// <summary>
/// Calls delayed by match time, by key; invoking a key again replaces its pending call. The match
/// ticks it every frame.
/// </summary>
public static class DInvokeManager
{
	class Entry
	{
		public string key;
		public Action action;
		public float remain;
	}

	static List<Entry> entries = new List<Entry>();

	public static void Invoke(string key, Action action, float delay)
	{
		entries.RemoveAll(e => e.key == key);
		entries.Add(new Entry() { key = key, action = action, remain = delay });
	}

	public static void Cancel(string key)
	{
		entries.RemoveAll(e => e.key == key);
	}

	public static void Clear()
	{
		entries.Clear();
	}

	public static void Update(float deltaTime)
	{
		// Calls made from an action are kept for the next tick.
		List<Entry> due = null;
		foreach (Entry entry in entries)
		{
			entry.remain -= deltaTime;
			if (entry.remain <= 0f)
			{
				if (null == due)
					due = new List<Entry>();
				due.Add(entry);
			}
		}

		if (null == due)
			return;

		foreach (Entry entry in due)
		{
			entries.Remove(entry);
			entry.action();
		}
	}
}
