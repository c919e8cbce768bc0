/*
 * Stores one day's pick: its date, whether that day is a rest day, and the chosen player.
 */
using System;

namespace Today
{
	public class ChoiceData
	{
		public DateTime dateTime;
		public bool isRestDay;
		public PickPlayerData player;

		public ChoiceData()
		{
			this.player = new PickPlayerData();
			this.isRestDay = false;
		}

		public void Set(ChoiceData data)
		{
			this.dateTime	= data.dateTime;
			this.isRestDay	= data.isRestDay;
			// Copies the fields into this object's own player instance rather than keeping the
			// caller's reference.
			this.player.Set(data.player);
		}

		public void Set(DateTime date, bool isRest, PickPlayerData player)
		{
			this.dateTime	= date;
			this.isRestDay	= isRest;
			this.player.Set(player);
		}
	}
}
