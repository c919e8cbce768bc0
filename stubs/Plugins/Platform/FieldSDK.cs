// Stands in for the platform SDK's sign-in: a guest is accepted and kept for later auto sign-in; Facebook, Google and other sign-ins fail. Answers come on the next frame.
using System;
using UnityEngine;

namespace Lorrotix.Platform
{
	public static class FieldSDK
	{
		// Login types: a guest, and the auto sign-in of the kept session.
		const int LOGIN_GUEST = 1000;
		const int LOGIN_AUTO = 10000;
		const string PREFS_GUEST_UID = "Lorrotix.Platform.GuestUID";

		public static void InitSDK()
		{
			GPSDK.user = new GPUser();
		}

		// The terms are taken as agreed; there is no agreement page.
		public static void InitAgreement()
		{
		}

		// Returns -1 when an auto sign-in finds no kept session (no callback then), else 0 and calls back.
		public static int Login(int type, Action onSuccess, Action onFail)
		{
			switch (type)
			{
				case LOGIN_AUTO:
					if (!PlayerPrefs.HasKey(PREFS_GUEST_UID))
						return -1;
					SignInGuest(PlayerPrefs.GetString(PREFS_GUEST_UID));
					Answer(onSuccess);
					return 0;

				case LOGIN_GUEST:
					string uid = PlayerPrefs.HasKey(PREFS_GUEST_UID) ? PlayerPrefs.GetString(PREFS_GUEST_UID) : Guid.NewGuid().ToString("N");
					PlayerPrefs.SetString(PREFS_GUEST_UID, uid);
					PlayerPrefs.Save();
					SignInGuest(uid);
					Answer(onSuccess);
					return 0;

				default:
					GPSDK.PushLog(string.Format("[FieldSDK] Login type {0} is not available.", type));
					Answer(onFail);
					return 0;
			}
		}

		// Linking another account is not available; the user stays as it was and the callback redraws it.
		public static void LoginForLink(int type, bool isLink, Action onComplete)
		{
			GPSDK.PushLog(string.Format("[FieldSDK] Link type {0} is not available.", type));
			Answer(onComplete);
		}

		// Signs out and forgets the kept session.
		public static void Logout()
		{
			PlayerPrefs.DeleteKey(PREFS_GUEST_UID);
			PlayerPrefs.Save();
			GPSDK.user = new GPUser();
		}

		static void SignInGuest(string uid)
		{
			GPUser user = new GPUser();
			user.provider = ((int)GPConstants.EPlatformType.EPlatformTypeGuest).ToString();
			user.uid = uid;
			user.platformUID = uid;
			GPSDK.user = user;
		}

		static void Answer(Action callback)
		{
			if (null != callback)
				Plugins.FrameLoop.NextFrame(callback);
		}
	}
}
