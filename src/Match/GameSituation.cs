using System.Collections.Generic;

namespace Match
{
	/// <summary>
	/// The log of what happened in a match (hits, outs, steals, substitutions), kept in sequence
	/// order.
	/// </summary>
	public class GameSituation
	{
		List<GameSituationInfo> infos;

		public GameSituation()
		{
			infos = new List<GameSituationInfo>();
		}

		public GameSituation(int capacity)
		{
			infos = new List<GameSituationInfo>(capacity);
		}

		public int count { get { return infos.Count; } }

		public GameSituationInfo this[int index] { get { return infos[index]; } }

		public void Happend(GameSituationInfo info)
		{
			infos.Add(info);
		}

		public void Sort()
		{
			infos.Sort(GameSituationInfo.CompareBySequence);
		}

		public void Clear()
		{
			infos.Clear();
		}

		public void Destroy()
		{
			infos.Clear();
		}

		/// <summary>
		/// A new list of the events of the type in the half innings of the type, so callers may
		/// clear it.
		/// </summary>
		public List<GameSituationInfo> GetListByType(GameSituationType type, InningType inningType)
		{
			List<GameSituationInfo> list = new List<GameSituationInfo>();
			foreach (GameSituationInfo info in infos)
			{
				if (info.situation == type && info.inningType == inningType)
					list.Add(info);
			}
			return list;
		}

		public List<GameSituationInfo> GetListByCardTID(int cardTID, InningType inningType)
		{
			List<GameSituationInfo> list = new List<GameSituationInfo>();
			foreach (GameSituationInfo info in infos)
			{
				if (info.cardTID == cardTID && info.inningType == inningType)
					list.Add(info);
			}
			return list;
		}

		public object Clone()
		{
			GameSituation clone = new GameSituation(infos.Count);
			foreach (GameSituationInfo info in infos)
			{
				clone.Happend(info.Clone());
			}
			return clone;
		}
	}
}
