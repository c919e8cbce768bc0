/*
 * One slot in the lobby room list: it keeps the room it shows, hides itself when given null, and
 * forwards the room ID through onEnterRoom when clicked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ChampionshipCustomRoomListItemUI : UIBase
{
	#region UI Variables

	[SerializeField]
	ChampionshipCustomRoomItemUI ui_RoomItem;

	#endregion

	Championship.RoomInfo roomInfo;
	public Action<int> onEnterRoom;

	public ChampionshipCustomRoomListItemUI()
	{
	}

	public override void Init()
	{
		base.Init();
		if (null != ui_RoomItem)
		{
			ui_RoomItem.Init();
		}
	}

	/// <summary>
	/// Passing null hides the slot; this is how the lobby clears unused slots.
	/// </summary>
	public void Apply(Championship.RoomInfo roomInfo)
	{
		this.roomInfo = roomInfo;

		if (null == roomInfo)
		{
			UIUtil.SetActive(gameObject, false);
			return;
		}

		UIUtil.SetActive(gameObject, true);

		if (null != ui_RoomItem)
		{
			ui_RoomItem.Apply(roomInfo);
		}
	}


	#region Button Events

	public void OnClicked()
	{
		// Sends the room ID stored by the last Apply; the lobby only shows slots that received a
		// room.
		if (null != onEnterRoom)
			onEnterRoom(roomInfo.roomID);
	}
	#endregion

	#region Sound Event
	public void OnOKSound()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
	}
	#endregion
}
