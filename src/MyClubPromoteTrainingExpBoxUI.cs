/*
 * Shows a popup for one card with the held, required and remaining training points. Its one action
 * button either asks for an experience boost or sends the user to the TP change sub-scene. Open
 * activates the popup, calls Init, which resets the state, then calls Apply and attaches the two
 * callbacks. Apply sets the card UID, the cost and whether the cost can be paid. That flag chooses
 * the remaining-TP color, the description text, the button label and what the button does. Every
 * button press closes the popup afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;


public class MyClubPromoteTrainingExpBoxUI : UIBase
{
	[SerializeField] PopupFrameUI	uiFrame;
	[SerializeField] Unit.UnitStringUI stringUIs;
							// 보유X TP
	[SerializeField] Lorrotix.UI.UILabel	label_Have;
							//  소모X TP
	[SerializeField] Lorrotix.UI.UILabel	label_Use;
							//      잔여X TP
	[SerializeField] Lorrotix.UI.UILabel	label_Remain;
							// 훈련 경험치를 500% 증가시킵니다.
	[SerializeField] Lorrotix.UI.UILabel	label_Desc;
							// TP강화하기
	[SerializeField] Lorrotix.UI.UILabel	label_Action;

	/// <summary>
	/// Set by Apply and reset to 0 by Init and Clear.
	/// </summary>
	int		cardUID;
	/// <summary>
	/// True when the held TP covers useTP.
	/// </summary>
	bool	isAble;
	long	useTP;

	public System.Action<int> onClickExpUp;
	public System.Action<MyClubSubScene.Type> onClickMove;

	public static MyClubPromoteTrainingExpBoxUI Open(PlayerBase pBase
													,System.Action<int> onExpUp
													,System.Action<MyClubSubScene.Type> onMove)
	{
		MyClubPromoteTrainingExpBoxUI instUI = MainUI.ActiveUI<MyClubPromoteTrainingExpBoxUI>(UI.MyClubPromoteTrainingExpBoxUI, new UIResc(10057), 920, true, false);
		if (null != instUI)
		{
			instUI.Init();
			instUI.Apply(pBase);
			// The callbacks are attached after Apply, which does not call them.
			instUI.onClickExpUp = onExpUp;
			instUI.onClickMove = onMove;
		}

		return instUI;
	}

	public static void Close()
	{
		MyClubPromoteTrainingExpBoxUI instUI = MainUI.GetUI<MyClubPromoteTrainingExpBoxUI>(UI.MyClubPromoteTrainingExpBoxUI);
		if (null != instUI)
		{
			// This only deactivates the popup through OnClickClose. Clear is not called here.
			instUI.OnClickClose();
		}
	}

	public override void Init()
	{
		base.Init();

		SetStaticUIs();

		if (null != uiFrame)
		{
			uiFrame.Init();
			uiFrame.SetTitle(930444);
		}

		cardUID = 0;
		isAble	= false;
		useTP = 0;
	}

	public override void Clear()
	{
		cardUID = 0;
		isAble	= false;
		useTP = 0;

		base.Clear();
	}

	/// <summary>
	/// Closes the popup and reports the request as handled.
	/// </summary>
	public override bool Shuts()
	{
		OnClickClose();
		return true;
	}

	void SetStaticUIs()
	{
		//보유 TP
		Unit.UnitStringUI.Set(stringUIs, 0, 930651);
		//필요 TP
		Unit.UnitStringUI.Set(stringUIs, 1, 930652);
		//남은 TP
		Unit.UnitStringUI.Set(stringUIs, 2, 930653);
		//닫기
		Unit.UnitStringUI.Set(stringUIs, 3, 900502); //Buttom
	}

	//-------------------------------------------------------------------------------------------

	public void Apply(PlayerBase pBase)
	{
		cardUID = pBase.cardUID;
		useTP	= MyClub.Utility.GetUseTP(pBase);

		// Example: holding 1200 and needing 1500 gives -300, so isAble is false. A remainder of
		// exactly 0 still counts as able.
		long remainTP = haveTP - useTP;
		isAble = (0 <= remainTP);

		SetTPs(remainTP);
		SetDesc(pBase);
		SetButtonName();
	}

	void SetTPs(long remainTP)
	{
		UIUtil.SetText(label_Have, Manage.Utility.GetMoneyText(haveTP));
		UIUtil.SetText(label_Use, Manage.Utility.GetMoneyText(useTP));
		// The remaining value is shown as it is, so a shortfall appears as a negative amount.
		UIUtil.SetText(label_Remain, Manage.Utility.GetMoneyText(remainTP));

		// 잔여TP 색상
		if (null != label_Remain)
		{
			Lorrotix.UI.ColorUnitUtility.SetColorUnit(label_Remain, (isAble) ? ColorUnit.State.Positive : ColorUnit.State.Negative);
		}
	}

	void SetDesc(PlayerBase pBase)
	{
		// 훈련 경험치가 %d% 증가합니다
		// 훈련 경험치가 %d% 더 증가합니다! 
		
		UIUtil.SetText(label_Desc, (isAble)
								   ? Manage.Utility.GetStringFormat(930445, pBase.myClubInfo.training.expPercnet, Manage.Utility.GetMoneyText(useTP)) 
								   : Manage.Utility.GetStringFormat(930446, pBase.myClubInfo.training.expPercnet));
	}

	void SetButtonName()
	{
		// TP강화하기 / 닫기
		UIUtil.SetText(label_Action, (isAble) ? 900501 : 930447);
	}

	//-------------------------------------------------------------------------------------------

	public void OnClickClose()
	{
		SetActive(false);
	}

	public void OnClickAction()
	{
		// When able, the card UID is passed to onClickExpUp. Otherwise the TP change sub-scene
		// type goes to onClickMove.
		if (isAble)
		{
			if (null != onClickExpUp)
			{
				onClickExpUp(cardUID);
			}
		}
		else
		{
			if (null != onClickMove)
			{
				//TP변경
				onClickMove(MyClubSubScene.Type.PromoteTPChange);
			}
		}

		// Closes even when the needed callback is null.
		OnClickClose();
	}

	/// <summary>
	/// Read from UserInfo on every access and never stored.
	/// </summary>
	long haveTP { get { return Singleton<UserInfo>.Inst.GetMoney(MoneyType.MyClubTP); } }
}
