using UnityEngine;

namespace Match
{
	/// <summary>
	/// The ball on the field: a scene object the cameras can follow.
	/// </summary>
	public class BallManager
	{
		public GameObject ballObject { get; private set; }

		public BallManager()
		{
			ballObject = new GameObject("Ball");
		}

		public void Destroy()
		{
			Object.Destroy(ballObject);
		}

		public void Reset()
		{
			ballObject.transform.position = Vector3.zero;
		}
	}
}
