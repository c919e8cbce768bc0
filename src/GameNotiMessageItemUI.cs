/*
 * One row of the notification message list. It fills the title and a count-formatted description
 * from the CommonMessageTBL row for the notification type. On click it removes that message,
 * notifies its owner and moves to the row's target.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameNotiMessageItemUI : UIBase
{
	private GameNotification gameNotiData
	{
		get; set;
	}

	public System.Action onAction
	{
		get; set;
	}

	private CommonMessageData tblData
	{
		get; set;
	}

	[SerializeField]
	private Image Image_Icon;
	
	[SerializeField]
	private Text  text_Title;
	
	[SerializeField]
	private Text  text_Desc;

	public void Apply(GameNotification gameNoti)
	{
		gameNotiData = gameNoti;

		if(null == gameNotiData)
			return;
		
		tblData = CommonMessageTBL.GetData((int)gameNoti.notiType);
		if(null == tblData)
			return;

		UIUtil.SetText(text_Title, tblData.titleStringTID);
		UIUtil.SetText(text_Desc , Manage.Utility.GetStringFormat(tblData.descStringTID, gameNoti.notiCount));
	}

	public void OnClickItem()
	{
		// The message is removed before onAction runs, so the owner's refresh already sees it
		// gone.
		Singleton<GameNotiManager>.Inst.DelNotiMessage(gameNotiData.notiType);

		if(null != onAction)
			onAction();

		if(null != tblData)
			AppMove.Action(tblData.moveSceneTID);
	}
}
