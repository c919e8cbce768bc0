using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// A player card: the player's photo, name, year, position and overall. A click reports the card's
/// player through onClickCard, a long press through onLongPress.
/// </summary>
public class PlayerCard_Base : UIBase
{
	[Serializable]
	public class CardEvent : UnityEvent<PlayerBase>
	{
		/// <summary>
		/// Makes action the event's only listener.
		/// </summary>
		public void Set(UnityAction<PlayerBase> action)
		{
			RemoveAllListeners();
			if (null != action)
				AddListener(action);
		}
	}

	[SerializeField] private RawImage rawPhoto = null;
	[SerializeField] private Text txtName = null;
	[SerializeField] private Text txtYear = null;
	[SerializeField] private Text txtPosition = null;
	[SerializeField] private Text txtOverall = null;
	[SerializeField] protected bool isSmall = false;

	public CardEvent onClickCard = new CardEvent();
	public CardEvent onLongPress = new CardEvent();

	public PlayerBase playerBase { get; private set; }

	public void SetPlayer(int cardTID)
	{
		SetPlayer(PlayerFactory.BuildNewCard(cardTID));
	}

	public virtual void SetPlayer(PlayerBase pBase)
	{
		playerBase = pBase;
		if (null == pBase)
			return;

		if (null != rawPhoto)
			rawPhoto.texture = Card.Utility.GetPlayerPhoto(pBase, isSmall);
		UIUtil.SetText(txtName, pBase.name);
		UIUtil.SetText(txtYear, string.Format("'{0:00}", pBase.year % 100));
		UIUtil.SetText(txtPosition, Manage.Utility.GetPositionNameENG(pBase.mainPosition));
		UIUtil.SetText(txtOverall, pBase.overall.ToString());
	}

	public void OnClickCard()
	{
		onClickCard.Invoke(playerBase);
	}

	public void OnLongPress()
	{
		onLongPress.Invoke(playerBase);
	}
}
