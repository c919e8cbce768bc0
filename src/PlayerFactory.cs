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
	/// A card placed at a lineup position and batting order: a pitcher's order is his place among
	/// the pitchers (0 the starter), a batter's his turn from 1.
	/// </summary>
	public static PlayerBase BuildNewCard(int cardTID, int positionID, int order)
	{
		PlayerBase pBase = BuildNewCard(cardTID);
		if (null != pBase)
		{
			PlayerPosition position = (PlayerPosition)positionID;
			bool isPitcher = position <= PlayerPosition.CP;
			pBase.SetPosition(position);
			pBase.SetIndex(order);
			pBase.SetLineup(isPitcher ? -1 : order - 1, isPitcher ? PlayerPosition.Max : position, isPitcher ? order : -1, isPitcher ? position : PlayerPosition.Max);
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
