using System;

namespace Unit
{
	/// <summary>
	/// A player card: the player widget with a click that reports the card's player.
	/// </summary>
	public class UnitCardUI : UnitPlayerUI
	{
		public Action<PlayerBase> onClickCard;

		public PlayerBase playerBase { get; private set; }
		public bool isNextEvolution { get; private set; }

		public void Apply(PlayerBase pBase, bool isNextEvolution)
		{
			playerBase = pBase;
			this.isNextEvolution = isNextEvolution;
			Apply(pBase);
		}

		public void OnClickCard()
		{
			if (null != onClickCard)
				onClickCard(playerBase);
		}
	}
}
