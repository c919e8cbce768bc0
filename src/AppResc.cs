using UnityEngine;

/// <summary>
/// Prefabs the whole app instantiates: the player and coach cards.
/// </summary>
public static class AppResc
{
	public static PlayerCard_Mini playerCard_Normal { get { return Load<PlayerCard_Mini>("PlayerCard_Mini"); } }
	public static PlayerCard_Normal playerCard_Small { get { return Load<PlayerCard_Normal>("PlayerCard_Normal"); } }
	public static PlayerCard_Large playerCard_Large { get { return Load<PlayerCard_Large>("PlayerCard_Large"); } }
	public static CoachCard coachCard { get { return Load<CoachCard>("CoachCard"); } }

	/// <summary>
	/// The card prefab UI/Card/name's component T.
	/// </summary>
	static T Load<T>(string name) where T : Component
	{
		GameObject prefab = new UIResc("Card", name).GetObject();
		return (null != prefab) ? prefab.GetComponent<T>() : null;
	}
}
