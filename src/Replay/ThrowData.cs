using UnityEngine;

namespace Replay
{
	/// <summary>
	/// A throw of a fielder in a recorded play: who threw to which base, when and from where.
	/// </summary>
	public class ThrowData
	{
		public int position;
		public int targetBase;
		public float delay;
		public Vector3 startPos;

		public void Set(ThrowData data)
		{
			position = data.position;
			targetBase = data.targetBase;
			delay = data.delay;
			startPos = data.startPos;
		}
	}
}
