using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Top bar over the scenes: title, back and home buttons, and the account's name, level and money.
/// </summary>
public class MainTopUI : UIBase
{
	public static MainTopUI instance = null;

	[SerializeField] private Text txtTitle = null;
	[SerializeField] private Button btnBack = null;
	[SerializeField] private Button btnHome = null;
	[SerializeField] private GameObject goUserInfo = null;
	[SerializeField] private Text txtUserName = null;
	[SerializeField] private Text txtUserLevel = null;
	[SerializeField] private Text txtGold = null;
	[SerializeField] private Text txtCash = null;
	[SerializeField] private Text txtMileage = null;

	private Action onBack = null;
	private Action onHome = null;
	private bool isBlockSceneChange = false;

	public override void Init()
	{
		base.Init();

		UIUtil.SetButtonAction(btnBack, OnClickBack);
		UIUtil.SetButtonAction(btnHome, OnClickHome);
	}

	public static void Active(int titleStringID, Action onBack = null, Action onHome = null)
	{
		Active(Manage.Utility.GetString(titleStringID), onBack, onHome);
	}

	/// <summary>
	/// Shows the bar with every part on; the Hide/Disable calls that follow take parts away.
	/// </summary>
	public static void Active(string title, Action onBack = null, Action onHome = null)
	{
		if (null == instance)
			return;

		instance.onBack = onBack;
		instance.onHome = onHome;
		UIUtil.SetText(instance.txtTitle, title);
		UIUtil.SetActive(instance.btnBack, true);
		UIUtil.SetActive(instance.btnHome, true);
		UIUtil.SetActive(instance.goUserInfo, true);
		instance.SetActive(true);

		Refresh();
	}

	public static void Hide()
	{
		if (null != instance)
			instance.SetActive(false);
	}

	public static void HideBackButton()
	{
		if (null != instance)
			UIUtil.SetActive(instance.btnBack, false);
	}

	public static void ShowBackButton()
	{
		if (null != instance)
			UIUtil.SetActive(instance.btnBack, true);
	}

	public static void DisableHome()
	{
		if (null != instance)
			UIUtil.SetActive(instance.btnHome, false);
	}

	public static void DisableUserInfo()
	{
		if (null != instance)
			UIUtil.SetActive(instance.goUserInfo, false);
	}

	/// <summary>
	/// Reads the account's name, level and money again.
	/// </summary>
	public static void Refresh()
	{
		if (null == instance)
			return;

		UserInfo user = Singleton<UserInfo>.Inst;
		UIUtil.SetText(instance.txtUserName, user.accountName);
		UIUtil.SetText(instance.txtUserLevel, string.Format("Lv.{0}", user.account.accountLevel));
		UIUtil.SetText(instance.txtGold, Manage.Utility.GetMoneyText(user.GetMoney(MoneyType.Gold)));
		UIUtil.SetText(instance.txtCash, Manage.Utility.GetMoneyText(user.GetMoney(MoneyType.Cash)));
		UIUtil.SetText(instance.txtMileage, Manage.Utility.GetMoneyText(user.GetMoney(MoneyType.Mileage)));
	}

	public static void RefreshNoti()
	{
		Singleton<GameNotiIconUIManager>.Inst.Refresh();
	}

	/// <summary>
	/// While blocked, the home button does not leave the scene.
	/// </summary>
	public void BlockSceneChange(bool block)
	{
		isBlockSceneChange = block;
	}

	public void OnClickBack()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);

		if (null != onBack)
			onBack();
		else
			AppMaster.OnBack();
	}

	/// <summary>
	/// The account's name and level open its dashboard.
	/// </summary>
	public void OnClickUserInfo()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		Singleton<DataGlobalProtocol>.Inst.OnSend_R_ACCOUNT_GAMEINFO(Singleton<UserInfo>.Inst.accountID);
	}

	public void OnClickHome()
	{
		if (isBlockSceneChange)
			return;

		AppSound.PlayUISound(UIEffectSound.Ok);

		if (null != onHome)
			onHome();
		else
			AppScene.Load(SceneType.MainMenuScene);
	}
}
