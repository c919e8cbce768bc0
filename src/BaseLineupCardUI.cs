using UnityEngine;

/// <summary>
/// Base of the lineup cards: the card root, shown while the card has a player.
/// </summary>
public class BaseLineupCardUI : UIBase
{
	[SerializeField] protected GameObject goCardRoot = null;

	protected bool isViewMode { get; private set; }

	/// <summary>
	/// A null player hides the card root; isViewMode marks a card that cannot be changed.
	/// </summary>
	public virtual void Apply(PlayerBase pBase, bool isViewMode)
	{
		this.isViewMode = isViewMode;
		UIUtil.SetActive(goCardRoot, null != pBase);
	}
}
