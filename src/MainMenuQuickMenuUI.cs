/*
 * Wires the main menu's quick buttons, each of which plays the OK sound and opens its box. It also
 * shows how many notices GameNotiManager currently has shown. The count is read once in Init and
 * again only when RefreshNotiCount is called, so other code must call that method after notices
 * change.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main menu's quick buttons (notices, mail, missions, friends, options) with the count of
/// shown notices.
/// </summary>
public class MainMenuQuickMenuUI : UIBase
{
	/// <summary>
	/// Passed unchanged to OptionBoxUI.Open as the option box's resource id.
	/// </summary>
	const int OPTION_RESC_TID = 1;

	[SerializeField] private Button btnNoti = null;
	[SerializeField] private Button btnMail = null;
	[SerializeField] private Button btnMission = null;
	[SerializeField] private Button btnFriend = null;
	[SerializeField] private Button btnOption = null;
	[SerializeField] private Text txtNotiCount = null;

	public override void Init()
	{
		base.Init();

		UIUtil.SetButtonAction(btnNoti, OnClickNoti);
		UIUtil.SetButtonAction(btnMail, OnClickMail);
		UIUtil.SetButtonAction(btnMission, OnClickMission);
		UIUtil.SetButtonAction(btnFriend, OnClickFriend);
		UIUtil.SetButtonAction(btnOption, OnClickOption);

		// The count drawn here is a snapshot; later notices do not update it unless
		// RefreshNotiCount is called.
		RefreshNotiCount();
	}

	/// <summary>
	/// The count shows only while some notice is shown.
	/// </summary>
	public void RefreshNotiCount()
	{
		int count = Singleton<GameNotiManager>.Inst.notiShowMsgCount;
		// A count of zero or less hides the label, though its text is still set.
		UIUtil.SetActive(txtNotiCount, 0 < count);
		UIUtil.SetText(txtNotiCount, count.ToString());
	}

	public void OnClickNoti()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		GameNotyBoxUI.Open();
	}

	public void OnClickMail()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		MailInvenBoxUI.Open();
	}

	public void OnClickMission()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		// The mission box always opens with a default SetInfo.
		MissionBoxUI.Open(new MissionBox.SetInfo());
	}

	public void OnClickFriend()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		FriendBoxUI.Open();
	}

	public void OnClickOption()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		OptionBoxUI.Open(OPTION_RESC_TID);
	}
}
