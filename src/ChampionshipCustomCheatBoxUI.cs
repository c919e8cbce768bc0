/*
 * Panel of buttons that fire championship test commands. Open activates it through MainUI and
 * slides its right-side frame in. Every close path slides the frame out rather than hiding the
 * object, and OnFinishTween deactivates the object when a tween ends. Each command button plays
 * the OK sound first. All but one then call OnSend_R_CHAMP_TEST with a code: 1 destroy, 2 start, 3
 * update, 4 win match, 5 lose match.
 */
using System. Collections;
using System. Collections. Generic;
using UnityEngine;

public class ChampionshipCustomCheatBoxUI : UIBase
{
	[SerializeField]
	private RightSlideFrameUI frameUI;

	public static ChampionshipCustomCheatBoxUI Open()
	{
		var ui = MainUI.ActiveUI<ChampionshipCustomCheatBoxUI>(UI.ChampionshipCustomCheatBoxUI, new UIResc("Championship", "Custom", "ChampionshipCustomCheatBoxUI"), 950, true);
		if (null != ui)
		{
			ui.Apply();
		}
		return ui;
	}

	public static void Close()
	{
		ChampionshipCustomCheatBoxUI ui = MainUI.GetUI<ChampionshipCustomCheatBoxUI>(UI.ChampionshipCustomCheatBoxUI);
		if (null != ui)
		{
			ui.ClosePopup();
		}
	}

	public override void Init()
	{
		base.Init();
		if (null != frameUI)
		{
			frameUI.Init();
		}
	}

	/// <summary>
	/// Closes through the frame and reports true to the caller.
	/// </summary>
	public override bool Shuts()
	{
		ClosePopup();

		return true;
	}

	private void Apply()
	{
		if(null != frameUI)
		{
			frameUI.Open();
		}
	}

	private void ClosePopup()
	{
		if (null != frameUI)
		{
			frameUI.Close();
		}
	}

	public void OnClickClose()
	{
		OnCancelSound();
		ClosePopup();
	}

	public void OnClickAddPlayer()
	{
		OnOKSound();
		// Calls the receive handler directly instead of sending a request.
		Net.GProtocol.OnRecv_N_CHAMP_TEST_FORCE_REGIST();
	}

	public void OnClickStartGame()
	{
		OnOKSound();
		Net.GProtocol.OnSend_R_CHAMP_TEST(2);
	}

	public void OnClickUpdateGame()
	{
		OnOKSound();
		Net.GProtocol.OnSend_R_CHAMP_TEST(3);
	}

	public void OnClickDestroyGame()
	{
		OnOKSound();
		Net.GProtocol.OnSend_R_CHAMP_TEST(1);
	}	

	public void OnClickWinMatch()
	{
		OnOKSound();
		Net.GProtocol.OnSend_R_CHAMP_TEST(4);
	}

	public void OnclickLoseMatch()
	{
		OnOKSound();
		Net.GProtocol.OnSend_R_CHAMP_TEST(5);
	}

	public  void OnOKSound()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
	}

	public void OnCancelSound()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
	}

	/// <summary>
	/// 선택음을 재생합니다.
	/// </summary>
	public void OnSelectSound()
	{
		AppSound.PlayUISound(UIEffectSound.MenuSelect);
	}

	// ===========================================================================================
	// TWEEN
	// ===========================================================================================
	public void OnFinishTween()
	{
		// Deactivates the whole object when a tween reports completion, which ends the close
		// sequence started by ClosePopup.
		SetActive(false);
	}
}
