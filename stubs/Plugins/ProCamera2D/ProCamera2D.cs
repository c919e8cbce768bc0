// Stands in for the ProCamera2D camera plug-in: the camera component, which moves nothing here.
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public class ProCamera2D : UnityEngine.MonoBehaviour
	{
		public static ProCamera2D Instance { get; private set; }

		void Awake()
		{
			Instance = this;
		}
	}
}
