/*
 * List row for the notification box. It shows the CommonMessageTBL title and count-formatted
 * description for a notification and tints its background by index. On click it deletes that
 * message, calls onAction and moves to the row's target.
 */
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;

public class GameNotyBoxItemUI : UIBase
{
	public System.Action onAction
	{
		get; set;
	}

	public GameNotification gameNotiData
	{
		get; private set;
	}
	
	public CommonMessageData tblData
	{
		get; private set;
	}

	[SerializeField]
	private UISprite img_bg; 

	[SerializeField]
	private Image img_icon;
	
	[SerializeField]
	private Text txt_title;
	
	[SerializeField]
	private Text txt_desc;



	public void Apply(int index, GameNotification gameNoti)
	{
		gameNotiData = gameNoti;

		if(null == gameNotiData)
			return;

		tblData = CommonMessageTBL.GetData((int)gameNoti.notiType);
		if(null == tblData)
			return;

		UIUtil.SetText(txt_title, tblData.titleStringTID);
		UIUtil.SetText(txt_desc , Manage.Utility.GetStringFormat(tblData.descStringTID, gameNoti.notiCount));

		// An even index gets D4 and an odd index gets Default. GameNotyBoxUI passes the message's
		// list position plus one, so positions 0 and 1 give Default and D4.
		img_bg.SetColorOption(index % 2 == 0 ? ColorUnit.State.D4 : ColorUnit.State.Default);
	}

	public void OnClickItem()
	{
		Singleton<GameNotiManager>.Inst.DelNotiMessage(gameNotiData.notiType);
		
		if(null != onAction)
			onAction();
		
		if(null != tblData)
			AppMove.Action(tblData.moveSceneTID);
	}
}
