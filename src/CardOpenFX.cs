using UnityEngine;

/// <summary>
/// The card pack opening effect; isActive while one plays, so the back key waits for it.
/// </summary>
public class CardOpenFX : MonoBehaviour
{
	public static bool isActive { get; private set; }

	void OnEnable()
	{
		isActive = true;
	}

	void OnDisable()
	{
		isActive = false;
	}
}
