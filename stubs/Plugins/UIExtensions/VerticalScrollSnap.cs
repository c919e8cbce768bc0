// Replaces the UI Extensions vertical snap scroll: paging as in ScrollSnapBase.
namespace UnityEngine.UI.Extensions
{
	public class VerticalScrollSnap : ScrollSnapBase
	{
	}
}
