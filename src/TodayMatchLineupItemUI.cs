/*
 * One row of a lineup comparison, showing the batting-order number with the away and home players
 * at that order side by side. Each side is a serializable PlayerInfo that writes position, name
 * and a table record into its own labels, and the row colour alternates with the order number.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;

public class TodayMatchLineupItemUI : UIBase
{
	#region UnityEngine.SerializeField

	[Serializable]
	public class PlayerInfo
	{
		[SerializeField]
		private UILabel								label_Position;

		[SerializeField]
		private UILabel								label_PlayerName;

		[SerializeField]
		private UILabel								label_Record;

		/// <summary>
		/// data must not be null. The record label is filled only when the record table has a row
		/// for the card; otherwise it keeps its previous text.
		/// </summary>
		public void Apply(PlayerData data)
		{
			SetPlayerName(data.name);
			SetPosition(data.cardTID);

			PlayerBaseRecordData pbRecord = PlayerBaseRecordTBL.GetData(data.cardTID);
			if(null != pbRecord)
			{
				SetRecord(pbRecord.baseRecord[1]);
			}
		}

		public void SetPosition(int cardTID)
		{
			UIUtil.SetText(label_Position, Manage.Utility.GetPositionNameENG(cardTID));
		}

		public void SetPlayerName(string playerName)
		{
			UIUtil.SetText(label_PlayerName, playerName);
		}

		public void SetRecord(float record)
		{
			// Always three decimals, so 0.3 shows as 0.300.
			UIUtil.SetText(label_Record, record.ToString("0.000"));
		}
	}

	[SerializeField]
	private PlayerInfo								away;

	[SerializeField]
	private PlayerInfo								home;

	[SerializeField]
	private UILabel									label_order;

	[SerializeField]
	private ColorSetter								colorSetter;

	#endregion

	public void Apply(int oreder, PlayerData awayData, PlayerData homeData)
	{
		UIUtil.SetText(label_order, oreder.ToString());

		away.Apply(awayData);
		home.Apply(homeData);

		if(null != colorSetter)
		{
			// Odd orders use Base and even orders Topic; order 3 gives 3 % 2 = 1, so the row is
			// Base.
			colorSetter.SetColor((0 < oreder % 2) ? ColorSetter.State.Base : ColorSetter.State.Topic);
		}
	}
}
