/*
 * Shows a waiting popup during championship matchmaking with the opponent's room name, and closes
 * it on its own after cancelTimer seconds. Active opens it, and Apply stores the SetInfo and
 * resets the elapsed time. Update adds up unscaled time; when the limit is reached it closes the
 * popup and shows an Ok message. Every close, whether by button, Shuts, InActive or timeout, goes
 * through ClosePopup, which invokes onCancel before hiding.
 */
using System;

using Lorrotix.UI;

using Unit;

using UnityEngine;

public class ChampionshipMatchMakingUI : UIBase
{
	[SerializeField] UnitStringUI	unit_Strings		= null;	// 0 "매칭을 취소하시겠습니까?"
	[SerializeField] UILabel		label_RoomName		= null;	// 상대방 방이름
	[SerializeField] UISprite		sprite_Emblem		= null; // 상대방 엠블럼
	
    //----------------------------------------------------------------------
    public class SetInfo
	{
		public int		emblemTID	{ set; get; }
		public string	roomName	{ set; get; }
		public float	cancelTimer	{ set; get; }

		public Action	onCancel	{ set; get; }
	}
    private SetInfo		mSetInfo	= new SetInfo();

    private static ChampionshipMatchMakingUI	main			{ set; get; }

    /// <summary>
    /// Seconds since the last Apply. Unscaled time is used, so pausing or slowing the time scale
    /// does not delay the timeout.
    /// </summary>
    private float deltaTime { set; get; }

    //----------------------------------------------------------------------
    public static ChampionshipMatchMakingUI Active(SetInfo setInfo)
    {
		ChampionshipMatchMakingUI ui = MainUI.ActiveUI<ChampionshipMatchMakingUI>(UI.ChampionshipMatchMakingUI, new UIResc("Championship", "Common", "ChampionshipMatchMakingUI"), 950, false, false);
		if (null != ui)  ui.Apply(setInfo);
		return ui;
    }

	public static void InActive()
	{
		ChampionshipMatchMakingUI ui = MainUI.GetUI<ChampionshipMatchMakingUI>(UI.ChampionshipMatchMakingUI);
		if (null != ui)  ui.ClosePopup();
	}

	//------------------------------------------------------------------------
	public static SetInfo	GetSetInfo()
	{
		// Returns the open popup's SetInfo if there is one. Otherwise it returns a new object that
		// no popup reads.
		ChampionshipMatchMakingUI ui = MainUI.GetUI<ChampionshipMatchMakingUI>(UI.ChampionshipMatchMakingUI);
		if(null != ui)
		{
			SetInfo info = ui.mSetInfo;
			return (null == info) ? new SetInfo() : info;
		}
		return new SetInfo();
	}

	//------------------------------------------------------------------------
	public override void Init()
	{
		base.Init();

        deltaTime = 0;
	}

	public override bool Shuts()
	{
		ClosePopup();

		return true;
	}

    private void Update()
	{
        // Stays idle while no SetInfo is held, which is the case after Apply received null.
        if (mSetInfo == null) return;

        deltaTime += Time.unscaledDeltaTime;
        // With cancelTimer 10, the popup closes on the first frame where the total reaches 10
        // seconds. With the default of 0, it closes on the first Update.
        if (mSetInfo.cancelTimer <= deltaTime)
        {
            ClosePopup();

            // Reset after closing, so that a later Apply starts counting from zero.
            deltaTime = 0;

            MessageBoxUI.Open(MsgType.Ok, 951042);
        }
	}

	//------------------------------------------------------------------------
	public void Apply(SetInfo setInfo)
	{
		mSetInfo	= setInfo;

        // Each Apply starts a fresh countdown, even when the popup was already showing.
        deltaTime   = 0;

		if(mSetInfo == null)
		{
			// A null SetInfo shows an error message instead of the popup. Pressing Ok runs
			// ClosePopup, which skips onCancel because there is no SetInfo.
			MessageBoxUI.Open(MsgType.Ok, (MsgID id) => { ClosePopup(); }, Manage.Utility.GetString(951012));
			return;
		}

		UIUtil.SetText(label_RoomName, setInfo.roomName);

		SetActive(true);
	}

    //----------------------------------------------------------------------
	private void	ClosePopup()
	{
		// The cancel callback fires on every close, including the timeout path in Update.
		OnMatchCancel();
		SetActive(false);
	}

    //----------------------------------------------------------------------
    private void	OnMatchCancel()
    {
        if (null == mSetInfo || null == mSetInfo.onCancel) return;

        mSetInfo.onCancel();
    }

    //----------------------------------------------------------------------
    public void OnCancelSound()
	{
		AppSound.PlayUISound(Lorrotix.UI.UIEffectSound.Cancel);
	}

    //----------------------------------------------------------------------
    public void	OnClickCancel()
	{
		ClosePopup();
	}
}
