using System.Collections.Generic;

namespace Replay
{
	/// <summary>
	/// A runner of a recorded play: the base he stood on, whether he stole, and his runs. A base
	/// of -1 marks no runner.
	/// </summary>
	public class RunnerData
	{
		public int cardTID;
		public int onBase;
		public bool IsSteal;
		public float stealDelay;
		public List<BaseRun> baserunList = new List<BaseRun>();

		public bool isValid { get { return 0 <= onBase && 0 < cardTID; } }

		public void Reset()
		{
			cardTID = 0;
			onBase = -1;
			IsSteal = false;
			stealDelay = 0f;
			baserunList.Clear();
		}

		public void Set(RunnerData data)
		{
			cardTID = data.cardTID;
			onBase = data.onBase;
			IsSteal = data.IsSteal;
			stealDelay = data.stealDelay;
			baserunList.Clear();
			foreach (BaseRun value in data.baserunList)
			{
				BaseRun run = new BaseRun();
				run.Set(value);
				baserunList.Add(run);
			}
		}
	}
}
