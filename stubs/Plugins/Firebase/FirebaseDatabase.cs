// Stands in for the Firebase WebGL bridge's database: no service is reached, so each request answers its fallback on the named object.
namespace FirebaseWebGL.Scripts.FirebaseBridge
{
	public static class FirebaseDatabase
	{
		public static void GetJSON(string path, string objectName, string callback, string fallback)
		{
			Plugins.FrameLoop.NextFrame(() =>
			{
				UnityEngine.GameObject target = UnityEngine.GameObject.Find(objectName);
				if (null != target)
					target.SendMessage(fallback, "Firebase is not available", UnityEngine.SendMessageOptions.DontRequireReceiver);
			});
		}
	}
}
