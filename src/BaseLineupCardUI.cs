using UnityEngine;

/// <summary>
/// Base of the lineup cards: the card root holding the player's normal card, shown while the card
/// has a player, and the marks of the first (main) and second (sub) pick of a swap.
/// </summary>
public class BaseLineupCardUI : UIBase
{
	[SerializeField] protected GameObject goCardRoot = null;
	[SerializeField] protected GameObject goMainSelect = null;
	[SerializeField] protected GameObject goSubSelect = null;

	protected PlayerCard_Normal normalCardUI = null;
	protected LongPressTrigger lpTrigger = null;
	protected bool isSelected = false;

	public System.Action<PlayerBase> onSelectPlayer = null;

	protected bool isViewMode { get; private set; }
	public PlayerBase playerBase { get; private set; }
	public int cardUID { get { return (null == playerBase) ? 0 : playerBase.cardUID; } }

	/// <summary>
	/// A null player hides the card root; isViewMode marks a card that cannot be changed.
	/// </summary>
	public virtual void Apply(PlayerBase pBase, bool isViewMode)
	{
		this.isViewMode = isViewMode;
		playerBase = pBase;
		UIUtil.SetActive(goCardRoot, null != pBase);
	}

	/// <summary>
	/// Makes the normal card under the card root, once.
	/// </summary>
	protected void SetNormalCard()
	{
		if (null != normalCardUI)
			return;

		normalCardUI = Instantiate(AppResc.playerCard_Small);
		normalCardUI.transform.SetParent((null != goCardRoot) ? goCardRoot.transform : transform);
		normalCardUI.transform.localScale = Vector3.one;
		normalCardUI.transform.localPosition = Vector3.zero;
		lpTrigger = normalCardUI.gameObject.AddComponent<LongPressTrigger>();
	}

	/// <summary>
	/// Shows the card's player again, e.g. after the detail box changed it.
	/// </summary>
	protected void RefreshCard()
	{
		if (null != normalCardUI && null != playerBase)
			normalCardUI.SetPlayer(playerBase);
	}

	public void SetSelect(bool bValue, LineupUI.CardSelect cardSelect)
	{
		switch (cardSelect)
		{
			case LineupUI.CardSelect.Main:
				isSelected = bValue;
				UIUtil.SetActive(goMainSelect, bValue);
				break;
			case LineupUI.CardSelect.Sub:
				UIUtil.SetActive(goSubSelect, bValue);
				break;
		}
	}
}
