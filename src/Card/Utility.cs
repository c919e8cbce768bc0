using UnityEngine;

namespace Card
{
	/// <summary>
	/// Player card helpers: the detail card and player photos.
	/// </summary>
	public static class Utility
	{
		public static PlayerCard_Detail CreatePlayerCard_Detail(int cardTID)
		{
			return CreatePlayerCard_Detail(PlayerFactory.BuildNewCard(cardTID));
		}

		/// <summary>
		/// A new detail card showing the player; the caller parents it.
		/// </summary>
		public static PlayerCard_Detail CreatePlayerCard_Detail(PlayerBase pBase)
		{
			GameObject prefab = new UIResc("Card", "PlayerCard_Detail").GetObject();
			if (null == prefab)
				return null;

			GameObject go = Object.Instantiate(prefab);
			PlayerCard_Detail card = go.GetComponent<PlayerCard_Detail>();
			if (null != card)
			{
				card.Init();
				card.SetPlayer(pBase);
			}
			return card;
		}

		/// <summary>
		/// The player's photo (Texture/PlayerPhoto, or PlayerPhotoSmall) named by the player TID.
		/// </summary>
		public static Texture GetPlayerPhoto(PlayerBase pBase, bool isSmall)
		{
			if (null == pBase)
				return null;

			return Singleton<AssetManager>.Inst.LoadAssetRes<Texture>(RESOURCE_TYPE.Texture, isSmall ? "PlayerPhotoSmall" : "PlayerPhoto", pBase.playerTID.ToString());
		}
	}
}
