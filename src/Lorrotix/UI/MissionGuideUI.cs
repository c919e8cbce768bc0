namespace Lorrotix.UI
{
	/// <summary>
	/// The mission guide under the Lorrotix.UI name; it is the global MissionGuideUI.
	/// </summary>
	public static class MissionGuideUI
	{
		public static void Inactive()
		{
			global::MissionGuideUI.Inactive();
		}
	}
}
