// Stands in for the platform SDK's signed-in user: a guest has a platform UID and no linked accounts.
namespace Lorrotix.Platform
{
	public class GPUser
	{
		public string provider = string.Empty;
		public string uid = string.Empty;
		public string platformUID = string.Empty;
		public string email = string.Empty;
		public string googlePlayID = string.Empty;
		public string facebookID = string.Empty;
		public string googlePlusID = string.Empty;
		public string facebookEmail = string.Empty;
		public string googlePlusEmail = string.Empty;
	}
}
