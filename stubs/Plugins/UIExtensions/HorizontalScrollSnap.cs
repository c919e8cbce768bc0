// Replaces the UI Extensions horizontal snap scroll: paging as in ScrollSnapBase.
namespace UnityEngine.UI.Extensions
{
	public class HorizontalScrollSnap : ScrollSnapBase
	{
	}
}
