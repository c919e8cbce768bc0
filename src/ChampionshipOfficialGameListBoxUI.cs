/*
 * Opens the official championship game list popup through MainUI and closes it by the same UI key.
 * Init sets up the popup frame, and every close plays the cancel sound before hiding.
 */
using Unit;
using Match;

using UnityEngine;
using UnityEngine.UI;

public class ChampionshipOfficialGameListBoxUI : UIBase
{
	[UnityEngine.SerializeField] private UnitStringUI stringUIs;
	[SerializeField]			 private PopupFrameUI uiFrame;

	private SetInfo              setInfo;

    //----------------------------------------------------------------------
	public class SetInfo
	{
		public SetInfo()
		{
			
		}
	}

    //----------------------------------------------------------------------
    public static ChampionshipOfficialGameListBoxUI Open(SetInfo setInfo)
    {
		// Loads the prefab from the "Championship/Official" resource path. Apply runs only if
		// ActiveUI returns an instance.
		ChampionshipOfficialGameListBoxUI ui = MainUI.ActiveUI<ChampionshipOfficialGameListBoxUI>(UI.ChampionshipOfficialGameListBoxUI, new UIResc("Championship", "Official", "ChampionshipOfficialGameListBoxUI"), 920, true, false);
		if (null != ui)  ui.Apply(setInfo);
		return ui;
    }

	public static void Close()
	{
		ChampionshipOfficialGameListBoxUI ui = MainUI.GetUI<ChampionshipOfficialGameListBoxUI>(UI.ChampionshipOfficialGameListBoxUI);
		if (null != ui)  ui.ClosePopup();
	}

	public override void Init()
	{
		base.Init();

		SetFrame();
	}

	public override void	Clear()
	{
		base.Clear();
	}

	/// <summary>
	/// Returns true after closing, to report that the popup was closed.
	/// </summary>
	public override bool Shuts()
	{
		ClosePopup();

		return true;
	}

	//------------------------------------------------------------------------
	public void Apply(SetInfo setInfo)
	{
	}

	//------------------------------------------------------------------------
	private void	SetFrame()
	{
		if(null != uiFrame) uiFrame.Init();
	}

	private void	SetReward()
	{

	}

	//------------------------------------------------------------------------
	public void	ClosePopup()
	{
		AppSound.PlayUISound(Lorrotix.UI.UIEffectSound.Cancel);
		SetActive(false);
	}
}
