// Stands in for the Unity engine: Camera, a plain holder of its settings.
namespace UnityEngine
{
	public enum CameraClearFlags
	{
		Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4
	}

	public sealed class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled)
						return c;
				}
				return null;
			}
		}
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public float fieldOfView { get; set; } = 60f;
	}
}
