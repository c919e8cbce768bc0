using System.Collections.Generic;

/// <summary>
/// Makes PlayerBase cards from the Player table; a TID the table does not hold gives null.
/// </summary>
public static class PlayerFactory
{
	public static PlayerBase BuildNewCard(int cardTID)
	{
		return BuildNewCard(0, cardTID);
	}

	public static PlayerBase BuildNewCard(int cardUID, int cardTID)
	{
		if (null == PlayerTBL.GetData(cardTID))
			return null;
		return new PlayerBase(cardUID, cardTID);
	}

	/// <summary>
	/// A card placed at a lineup position and batting order.
	/// </summary>
	public static PlayerBase BuildNewCard(int cardTID, int positionID, int order)
	{
		PlayerBase pBase = BuildNewCard(cardTID);
		if (null != pBase)
		{
			pBase.SetPosition((PlayerPosition)positionID);
			pBase.SetIndex(order);
		}
		return pBase;
	}

	/// <summary>
	/// A club card with its training count and skill slots.
	/// </summary>
	public static PlayerBase BuildMyClubCard(int cardTID, int trainingCount, List<MyClub.Attribute> attributes)
	{
		PlayerBase pBase = BuildNewCard(cardTID);
		if (null != pBase)
		{
			pBase.myClubInfo.training.Build(0, trainingCount);
			pBase.myClubInfo.SetAttribute(attributes);
		}
		return pBase;
	}

	/// <summary>
	/// A club card as a club roster reply gives it: its trained detail stats and skill slots.
	/// </summary>
	public static PlayerBase BuildMyClubCard(int cardUID, int cardTID, int creatorID, byte status, short stamina, StatUnit trainingStat, List<MyClub.Attribute> attributes)
	{
		PlayerBase pBase = BuildNewCard(cardUID, cardTID);
		if (null != pBase)
		{
			pBase.useStamina = stamina;
			pBase.MyClubAddStat(MyClub.PlayerStatus.Training, trainingStat);
			pBase.myClubInfo.SetAttribute(attributes);
		}
		return pBase;
	}
}
