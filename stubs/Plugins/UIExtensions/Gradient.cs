// Replaces the UI Extensions gradient text effect: a mesh effect that is switched on or off (its look is not drawn here).
namespace UnityEngine.UI.Extensions
{
	public class Gradient : BaseMeshEffect
	{
	}
}
