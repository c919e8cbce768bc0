// Stands in for the platform SDK's service calls: logs go to Debug.Log, the user is the one FieldSDK signed in, there is no push service.
using UnityEngine;

namespace Lorrotix.Platform
{
	public static class GPSDK
	{
		// Not a Google Play store build.
		public static bool isGooglePlayBuild = false;

		internal static GPUser user = new GPUser();

		public static void PushLog(string log)
		{
			Debug.Log(log);
		}

		// An empty user before sign-in.
		public static GPUser getUser()
		{
			return user;
		}

		// There is no support page to show.
		public static void ShowSupportView()
		{
			Debug.Log("[GPSDK] Support view is not available.");
		}

		// No push service: consent is taken and nothing is sent.
		public static void AgreePushNotification(bool agree)
		{
		}

		public static void AgreeNightPushNotification(bool agree)
		{
		}
	}
}
