using System;
using UnityEngine;

namespace Manage.Skin
{
	/// <summary>
	/// The account's skin: its pictures and the time of day the main menu shows.
	/// </summary>
	public static class Utility
	{
		/// <summary>
		/// The picture of the skin the player chose.
		/// </summary>
		public static Sprite GetResource(SkinType type)
		{
			return GetResource(type, GameSetting.nSkinID);
		}

		/// <summary>
		/// The picture of the given skin; a negative skin is the base picture every skin starts from.
		/// </summary>
		public static Sprite GetResource(SkinType type, int skinID)
		{
			string folder = (skinID < 0) ? "Base" : skinID.ToString();
			return Singleton<AssetManager>.Inst.LoadAssetRes<Sprite>(RESOURCE_TYPE.UITexture, "Skin", folder, type.ToString());
		}

		/// <summary>
		/// Morning, afternoon or night by this month's hours in the skin time table.
		/// </summary>
		public static SkinTime GetCurrentSkinTime()
		{
			UserSkinTimeData data = UserSkinTimeTBL.GetData(DateTime.Now.Month);
			return (null != data) ? data.GetTime() : SkinTime.Morning;
		}
	}
}
