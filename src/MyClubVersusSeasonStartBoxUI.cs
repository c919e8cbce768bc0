using UnityEngine;
using UnityEngine.UI;
using MyClub;

/// <summary>
/// The new versus season notice for one mode: the mode name, the grade the user starts at and
/// the time left in the season.
/// </summary>
public class MyClubVersusSeasonStartBoxUI : UIBase
{
	[SerializeField] private Text	text_Mode;
	[SerializeField] private Image	image_Grade;
	[SerializeField] private Text	text_Grade;
	[SerializeField] private Text	text_RemainTime;

	private VersusInfo info;

	public static MyClubVersusSeasonStartBoxUI Open(VersusInfo info)
	{
		if (null == info)
			return null;

		MyClubVersusSeasonStartBoxUI ui = MainUI.ActiveUI<MyClubVersusSeasonStartBoxUI>(UI.MyClubVersusSeasonStartBoxUI,
			new UIResc("MyClub", "Contents/MyClubVersus", "MyClubVersusSeasonStartBoxUI"), 920, true);
		if (null != ui)
		{
			ui.Apply(info);
			ui.SetActive(true);
		}
		return ui;
	}

	public static void Close()
	{
		MyClubVersusSeasonStartBoxUI ui = MainUI.GetUI<MyClubVersusSeasonStartBoxUI>(UI.MyClubVersusSeasonStartBoxUI);
		if (null != ui)
			ui.Shuts();
	}

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}

	public void Apply(VersusInfo info)
	{
		this.info = info;

		// 930269 action mode, 930267 highlight mode (as the matching notice uses them).
		UIUtil.SetText(text_Mode, Manage.Utility.GetString(info.isAction ? 930269 : 930267));
		MyClub.Utility.SetVersusGrade(info, image_Grade, text_Grade);
		RefreshTime();
	}

	private void RefreshTime()
	{
		if (null == info || null == info.ExpireSeason)
		{
			UIUtil.SetText(text_RemainTime, string.Empty);
			return;
		}

		UIUtil.SetText(text_RemainTime, Manage.Utility.ToExpireTimerString(info.ExpireSeason));
	}

	void Update()
	{
		if (isActive)
			RefreshTime();
	}

	public void OnClickClose()
	{
		Shuts();
	}
}
