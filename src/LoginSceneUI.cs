/*
 * Drives the login screen. Init sets the labels and version and hides the tutorial button;
 * sequence states then switch among the account-create, connect, complete and patch panels and
 * push status text. Button handlers play a click sound and then call whichever Action a caller
 * assigned, and do nothing more when it is unset. The patch-state overloads share one private
 * helper that hides the other panels and shows the patch panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.Platform;

public class LoginSceneUI : UIManager
{
	/// <summary>
	/// One login button bound to a table row: Apply shows or hides it and sets its name from that
	/// row.
	/// </summary>
	[Serializable]
	public class LoginButton
	{
		public Button button_Object;
		public Image image_Icon;
		public Text text_Name;
		private LoginAccountSelectData tblData = null;

		public void Apply(int tblTID)
		{
			tblData = LoginAccountSelectTBL.GetData(tblTID);
			// When the row is missing, the method returns early, leaving tblData null and the
			// button unchanged.
			if (null == tblData)
				return;

			UIUtil.SetActive(button_Object, tblData.isActive);
			UIUtil.SetText(text_Name, tblData.buttonName);
		}

		/// <summary>
		/// Stays false until Apply has found a row.
		/// </summary>
		public bool IsAlert()
		{
			return (null != tblData) ? tblData.isAlertActive : false;
		}
	}

	[SerializeField]
	private Unit.UnitStringUI stringUIs = null;
	[SerializeField]
	private PatchStateUI patchStateUI = null;
	[SerializeField]
	private LoginSceneDownloadPageUI downloadStateUI = null;
	[SerializeField]
	private GameObject accountCreateUI = null;
	[SerializeField]
	private GameObject connectServerUI = null;
	[SerializeField]
	private GameObject loginCompleteUI = null;
	[SerializeField]
	private GameObject downloadUI = null;
	[SerializeField]
	private Text txtVersion = null;
	[SerializeField]
	private Text txtserver = null;
	[SerializeField]
	private Text txtrevision = null;
	[SerializeField]
	private Text txtResult = null;
	[SerializeField]
	private Text txtComplete = null;
	[SerializeField]
	private Text txtState = null;
	[SerializeField]
	private LoginButton button_FaceBook = null;
	[SerializeField]
	private LoginButton button_Naver = null;
	[SerializeField]
	private LoginButton button_Google = null;
	[SerializeField]
	private LoginButton button_Guest = null;

	public Action onFacebook;
	public Action onNaver;
	public Action onGoogle;
	public Action onGuestLogin;
	public Action onGotoMainMenu;
	public Action onStartTutorial;

    public override void Init()
    {
		ApplyStrings();
		SetVersion();
		SetTutorialBtn(false);
    }

	/// <summary>
	/// Writes fixed label strings into string slots 0 to 3, in button order.
	/// </summary>
	private void ApplyStrings()
	{
		Unit.UnitStringUI.Set(stringUIs, 0, "페이스북 계정으로 로그인");
		Unit.UnitStringUI.Set(stringUIs, 1, "네이버 계정으로 로그인");
		Unit.UnitStringUI.Set(stringUIs, 2, "구글 계정으로 로그인");
		Unit.UnitStringUI.Set(stringUIs, 3, "게스트로 로그인");
	}

	public void SetVersion()
	{
		// Only the version label is shown; the server and revision labels are hidden.
		UIUtil.SetText(txtVersion, string.Format("VER.{0}", AppConfig.appConfigData.gameVersion));
		UIUtil.SetActive(txtserver, false);
		UIUtil.SetActive(txtrevision, false);
	}

	/// <summary>
	/// This setter and the two that follow each show one panel and hide the download panel, the
	/// patch panel and the other two panels.
	/// </summary>
	public void SetLoginComplete()
	{
		UIUtil.SetActive(downloadUI, false);
		UIUtil.SetActive(accountCreateUI, false);
		UIUtil.SetActive(connectServerUI, false);
		UIUtil.SetActive(loginCompleteUI, true);
		UIUtil.SetActive(patchStateUI, false);
		UIUtil.SetText(txtComplete, "화면을 터치해 주세요");
	}

	public void SetConnectServer()
	{
		UIUtil.SetActive(downloadUI, false);
		UIUtil.SetActive(accountCreateUI, false);
		UIUtil.SetActive(connectServerUI, true);
		UIUtil.SetActive(loginCompleteUI, false);
		UIUtil.SetActive(patchStateUI, false);
	}

	public void SetAccountCreate()
	{
		UIUtil.SetActive(downloadUI, false);
		UIUtil.SetActive(accountCreateUI, true);
		UIUtil.SetActive(connectServerUI, false);
		UIUtil.SetActive(loginCompleteUI, false);
		UIUtil.SetActive(patchStateUI, false);
	}

	/// <summary>
	/// Hides the account, connect and complete panels and shows the patch panel; the download
	/// panel's visibility follows isDownload.
	/// </summary>
	void SetPatchStateUI(bool isDownload)
	{
		UIUtil.SetActive(accountCreateUI, false);
		UIUtil.SetActive(connectServerUI, false);
		UIUtil.SetActive(loginCompleteUI, false);
		UIUtil.SetActive(downloadUI, isDownload);
		UIUtil.SetActive(patchStateUI, true);
	}

	/// <summary>
	/// Calls the phase overload first, which hides the byte text, and then turns it back on and
	/// fills it; swapping the order would leave the byte text hidden.
	/// </summary>
	public void SetPatchStateUI(PatchPhase phase, float sliderValue, string progressPer, string bytes)
    {
        SetPatchStateUI(phase, sliderValue, progressPer);
        this.patchStateUI.downloadedBytesActive = true;
        this.patchStateUI.downloadedBytes = bytes;
    }

    /// <summary>
    /// Used for cached-asset loading: it clears the phase label, shows only the top bar and keeps
    /// the download panel hidden.
    /// </summary>
    public void SetPatchStateUI(float value, string text)
	{
		SetPatchStateUI(false);

		if (null != patchStateUI)
		{
			patchStateUI.downLoadPhase = string.Empty;
			patchStateUI.topActive = true;
			patchStateUI.topValue = value;
			patchStateUI.topText = text;
			patchStateUI.bottomActive = false;
            patchStateUI.downloadedBytesActive = false;
        }
	}

	public void SetPatchStateUI(PatchPhase phase, float sliderValue, string progressPer)
	{
		SetPatchStateUI(true);

		if (null != patchStateUI)
		{
			// Any phase other than these three leaves the previous phase label in place; the
			// strings are looked up by numeric id.
			switch(phase)
			{
				case PatchPhase.Essential:
					patchStateUI.downLoadPhase = Manage.Utility.GetString(999061);
					break;
				case PatchPhase.Base:
					patchStateUI.downLoadPhase = Manage.Utility.GetString(999062);
					break;
				case PatchPhase.Optional:
					patchStateUI.downLoadPhase = Manage.Utility.GetString(999063);
					break;
			}

			patchStateUI.topActive = true;
			patchStateUI.topValue = sliderValue;
			patchStateUI.topText = progressPer;
			patchStateUI.downloadedBytesActive = false;
            patchStateUI.bottomActive = false;
        }
	}

	public void SetResultText(string text)
	{
		UIUtil.SetText(txtResult, text);
	}

	public void SetStateText(string text)
	{
		UIUtil.SetText(txtState, text);
	}

	public void OnClickFaceBook()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		if (null != onFacebook)
			onFacebook();
	}

	public void OnClickNaver()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		if (null != onNaver)
			onNaver();
	}

	public void OnClickGoogle()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		if (null != onGoogle)
			onGoogle();
	}

	public void OnClickGuest()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		if (null != onGuestLogin)
			onGuestLogin();
	}

	public void OnClickTouch()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		if (null != onGotoMainMenu)
			onGotoMainMenu();
	}

	/// <summary>
	/// Opens a confirmation box; onStartTutorial runs only when Ok is chosen and a handler is
	/// assigned.
	/// </summary>
	public void OnClickStartTutorial()
	{
		MessageBoxUI.Open(MsgType.OkCancel,
			(MsgID selMsgID) =>
			{
				if (MsgID.Ok == selMsgID &&
					null != onStartTutorial)
					onStartTutorial();
			},
			Manage.Utility.GetString(999068),
			Manage.Utility.GetString(999064),
			Manage.Utility.GetString(900951),
			Manage.Utility.GetString(900952));
	}

	/// <summary>
	/// Overwrites string slot 0, the same slot ApplyStrings fills with the first login label.
	/// </summary>
	public void SetUDID(string UDID)
	{
		Unit.UnitStringUI.Set(stringUIs, 0, UDID);
	}

	/// <summary>
	/// Passes the flag to the download page UI; Init calls this with false, so the button starts
	/// hidden.
	/// </summary>
	public void SetTutorialBtn(bool active)
	{
		downloadStateUI.ActiveTutorialBtn(active);
	}
}
