using UnityEngine;

/// <summary>
/// Drives NetworkManager from the frame loop: one object that lives across scenes and pumps the
/// network once per frame.
/// </summary>
public class NetworkUpdater : MonoBehaviour
{
	static NetworkUpdater inst;

	public static void Create()
	{
		if (null != inst)
			return;

		GameObject updaterObject = new GameObject("NetworkUpdater");
		DontDestroyOnLoad(updaterObject);
		inst = updaterObject.AddComponent<NetworkUpdater>();
	}

	void Update()
	{
		Singleton<NetworkManager>.Inst.Update();
	}
}
