/*
 * Keeps the missions of one match; the match uses missions only when the list holds any, and
 * ClearCount counts those whose isClear is set.
 */
using System.Collections.Generic;

namespace Match
{
	/// <summary>
	/// The missions given for one match.
	/// </summary>
	public class GameMission
	{
		public List<Mission> missions { get; private set; }

		public GameMission()
		{
			missions = new List<Mission>();
		}

		public bool isUseMission { get { return 0 < missions.Count; } }

		public int missionCount { get { return missions.Count; } }

		public int ClearCount()
		{
			int count = 0;
			foreach (Mission mission in missions)
			{
				if (mission.isClear)
					++count;
			}
			return count;
		}

		public void Clear()
		{
			missions.Clear();
		}
	}
}
