using UnityEngine;

/// <summary>
/// The model of a player on the field: a scene object placed where the player stands.
/// </summary>
public class PlayerObject
{
	public PlayerObject(string name)
	{
		gameObject = new GameObject(name);
	}

	public GameObject gameObject { get; private set; }

	/// <summary>
	/// Where the feet are; the model stands on the ground.
	/// </summary>
	Vector3 footStep;

	public void SetPosition(Vector3 pos, bool bInterpolationFlag = false, bool bInitPostion = false)
	{
		gameObject.transform.position = pos;
		if (false == bInterpolationFlag)
			footStep = pos;
	}

	public void RepositionFootStep(bool bForce)
	{
		footStep = gameObject.transform.position;
	}

	public Vector3 GetFootStepPos_YZero()
	{
		return new Vector3(footStep.x, 0f, footStep.z);
	}

	public void SetActive(bool bActive)
	{
		gameObject.SetActive(bActive);
	}

	public void Destroy()
	{
		Object.Destroy(gameObject);
	}
}
