// Stands in for Unity's UI (UGUI): the input modules; input reaches the UI through ScreenText here.
namespace UnityEngine.EventSystems
{
	public abstract class BaseInputModule : UIBehaviour
	{
	}

	public class StandaloneInputModule : BaseInputModule
	{
	}
}
