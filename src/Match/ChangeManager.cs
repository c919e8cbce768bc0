using System.Collections.Generic;

namespace Match
{
	/// <summary>
	/// Collects the substitutions of one side (the attack when a batter is changed, the defense
	/// otherwise) until they are completed together.
	/// </summary>
	public class ChangeManager
	{
		public ChangeManager(GameManager gm)
		{
			gameMgr = gm;
		}

		GameManager gameMgr;
		List<ChangeData> changes = new List<ChangeData>();

		public bool isAttack { get; private set; }

		public void Start(bool isAttack)
		{
			this.isAttack = isAttack;
			changes.Clear();
		}

		public void Change(int inCardTID, int outCardTID)
		{
			// Changing a card back cancels the earlier change.
			changes.RemoveAll(c => c.inCardTID == outCardTID && c.outCardTID == inCardTID);
			if (inCardTID != outCardTID)
				changes.Add(new ChangeData(inCardTID, outCardTID));
		}

		/// <summary>
		/// The substitutions made; false when there are none.
		/// </summary>
		public bool ChangeComplete(out List<ChangeData> dataList)
		{
			dataList = new List<ChangeData>(changes);
			changes.Clear();
			return 0 < dataList.Count;
		}
	}
}
