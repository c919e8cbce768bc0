using UnityEngine;
using UnityEngine.U2D;

namespace Manage.Emblem
{
	/// <summary>
	/// The account emblems' pictures.
	/// </summary>
	public static class Utility
	{
		/// <summary>
		/// The emblem's sprite, from the emblem atlas by the emblem row's resource name; null for an
		/// unknown emblem.
		/// </summary>
		public static Sprite GetUserEmblem(int emblemTID)
		{
			UserEmblemData data = UserEmblemListTBL.GetData(emblemTID);
			if (null == data)
				return null;

			SpriteAtlas atlas = Singleton<AssetManager>.Inst.LoadAssetRes<SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "Emblem");
			return (null != atlas) ? atlas.GetSprite(data.rescName) : null;
		}
	}
}
