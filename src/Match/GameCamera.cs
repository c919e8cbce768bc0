using UnityEngine;

namespace Match
{
	/// <summary>
	/// Which match camera is on and what it follows; the view itself is the engine's.
	/// </summary>
	public class GameCamera
	{
		public GameCamera()
		{
			curCamera = CameraType.Max;
			curViewCamera = CameraType.Pitcher_View;
		}

		public CameraType curCamera { get; private set; }
		public CameraType curViewCamera { get; private set; }
		public bool isLock { get; private set; }
		public GameObject target { get; private set; }

		public void ActiveCamera(CameraType type, bool bForce = true)
		{
			if (isLock && false == bForce)
				return;
			curCamera = type;
		}

		/// <summary>
		/// Back to the view the user chose for batting and pitching.
		/// </summary>
		public void ActiveViewCamera()
		{
			curCamera = curViewCamera;
		}

		public void SetViewCamera(CameraType type)
		{
			curViewCamera = type;
		}

		public void SetLock(bool bLock)
		{
			isLock = bLock;
		}

		public void SetTarget(GameObject obj)
		{
			target = obj;
		}

		/// <summary>
		/// After the tables are read again: the camera that is on takes its setting anew.
		/// </summary>
		public void ReloadCameraData()
		{
			ActiveCamera(curCamera);
		}
	}
}
