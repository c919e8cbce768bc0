/*
 * Counts how many times each integer kind has been added and marks a kind active in a Bit32Flag
 * while its count is above zero. IsActive reads the flag, while Get returns the per-kind counter.
 * Add and Remove must be paired, because a kind stays active until its count falls back to zero.
 * ActiveFilterData pairs an index with a kind.
 */
using System.Collections.Generic;

using UnityEngine;




namespace User
{
	public class ActiveKindData
	{
		public ActiveKindData(int kind)
		{
			this.kind = kind;
			this.count = 0;
		}

		public int kind { get; private set; }
		public int count { get; set; }
		public bool isActive { get { return 0 < count; } }
	}

	public class ActiveKind
	{
		List<ActiveKindData> list = new List<ActiveKindData>();

		protected Bit32Flag activeKindType = new Bit32Flag();

		public ActiveKind() { }

		public void Add(int kind)
		{
			ActiveKindData data = Get(kind);

			if (data == null)
			{
				data = new ActiveKindData(kind);
				list.Add(data);
			}

			// Counting keeps a kind active across overlapping Adds: two Adds then one Remove
			// leaves count 1 and the kind still active.
			data.count += 1;

			activeKindType.Active(kind);
		}

		public void Remove(int kind)
		{
			ActiveKindData data = Get(kind);

			if (data != null)
			{
				data.count -= 1;

				// Clamps the count at zero so extra Removes can't push it negative; Remove ignores
				// kinds that were never added.
				if( data.count <= 0 )
				{
					data.count = 0;

					activeKindType.Remove(kind);
				}
			}
		}

		public bool IsActive(int kind)
		{
			return activeKindType.IsActive(kind);
		}

		public void Clear()
		{
			// Resets the flag and the counters together so the two stay in step.
			activeKindType.Clear();
			list.Clear();
		}

		public ActiveKindData Get(int kind)
		{
			foreach (var iter in list)
			{
				if (iter.kind == kind)
					return iter;
			}

			return null;
		}
	}

	//========================================================================================================================
	//	Active Data
	//========================================================================================================================
	public class ActiveFilterData
	{
		public ActiveFilterData(int index, int kind)
		{
			this.index = index;
			this.kind = kind;
		}

		public int index { get; private set; }
		public int kind { get; private set; }
	}
}
