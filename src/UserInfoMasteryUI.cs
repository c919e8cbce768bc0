/*
 * Shows the user's mastery steps for one mastery type as pages of fixed slots, with a shared
 * tooltip, page buttons and a point reset. Init builds a pool of displayCount slot widgets once
 * and loads the step list for the MyClub type. Apply, SetPage and ChangeTab then bind list items
 * to that pool. currPage, maxPage, currMasteryType and lstSlotInfo are shared state that each path
 * reads. Init has to run before the other methods, because it creates masterySlotUIs and
 * lstSlotInfo.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UserInfoMasteryUI : UIBase
{
	#region DataStructure

	/// <summary>
	/// One tooltip panel shared by every slot, set up in the Inspector and driven through
	/// OnActiveDescription.
	/// </summary>
	[Serializable]
	public class DescTooltipUI
	{
		public RectTransform rc_tooltip			= null;
		public Image image_DescTootipBg         = null;
		public Text text_TooltipTitle			= null;
		public Text text_TooltipDesc			= null;

		/// <summary>
		/// True only when rc_tooltip is assigned and its own GameObject is active, whatever its
		/// parents' state.
		/// </summary>
		public bool isEnabledDescription
		{
			get
			{
				bool isActive = true;
				return null != rc_tooltip && isActive == rc_tooltip.gameObject.activeSelf;
			}
		}

		/// <summary>
		/// Shows or hides the tooltip and clears its texts when hiding. When showing, it places the
		/// tooltip at position and pushes it left if it would run past the right screen edge.
		/// </summary>
		public void Active(Vector2 position, string title, string desc, bool isView)
		{
			if (null != rc_tooltip)
			{
                UIUtil.SetActive(image_DescTootipBg, isView);
                UIUtil.SetActive(rc_tooltip.gameObject, isView);
				UIUtil.SetText(text_TooltipTitle, isView ? title : string.Empty);
				UIUtil.SetText(text_TooltipDesc, isView ? desc : string.Empty);

				// 크기조정전 기본위치 설정
				Canvas.ForceUpdateCanvases();
				// sizeDelta is in canvas units, so it is multiplied by the canvas scale to compare
				// against screen pixels.
				float scaleFactor = MainUI.GetCanvas().scaleFactor;
				rc_tooltip.position = position;
				// 오른쪽에 자리가 없으면 왼쪽으로 이동
				float tooltip_half_width	= rc_tooltip.sizeDelta.x * scaleFactor;
				// Example: x 900, sizeDelta.x 200, scale 1.5 gives 300 and a right edge of 1200 on
				// a 1080-wide screen, so x moves left by 120 to 780.
				if (rc_tooltip.position.x + tooltip_half_width > Screen.width)
					rc_tooltip.position		= new Vector2(rc_tooltip.position.x - (rc_tooltip.position.x + tooltip_half_width - Screen.width), rc_tooltip.position.y);
			}
		}

		public void Off()
		{
			UIUtil.SetActive(rc_tooltip.gameObject, false);
		}
	}

	#endregion DataStructure

	#region SerializeField

	/// <summary>
	/// Size of the slot pool and the number of steps per page; GetSlotSetInfoList divides by it.
	/// </summary>
	[SerializeField] int					displayCount		= 0;
	[SerializeField] RectTransform			contents			= null;
	[SerializeField] Text					text_LevelUpPoint	= null;
	[SerializeField] Button					button_Prev			= null;
	[SerializeField] Button					button_Next			= null;
	[SerializeField] Button					button_Reset		= null;
	[SerializeField] Unit.UnitScrollRectUI	unitScrollRectUI	= null;
	[SerializeField] Unit.UnitStringUI		unitStringUI		= null;

	[SerializeField] ToggleEx[]				toggles             = null;
	[SerializeField] Sprite[]				sprite_Heads		= null;

	public DescTooltipUI descTooltipUI		= null; //유니티에서 수정할 수 있어서 public으로 만듬

    #endregion SerializeField

	#region Variable

	int									currPage						= 0;
	int									maxPage							= 0;
	Mastery.Type						currMasteryType					= Mastery.Type.End;
	UserInfoMasterySlotUI[ ]			masterySlotUIs					= null;
	List<UserInfoMasterySlotUI.SetInfo> lstSlotInfo						= null;

	#endregion Variable

	User.MasteryManager masteryMgr
	{
		get { return Singleton<UserInfo>.Inst.masteryMgr; }
	}

	#region virtual UIBase

	public override void Init()
	{
		base.Init();

		if (null != unitStringUI)
			unitStringUI.Apply();

		currMasteryType = Mastery.Type.MyClub;

		/// 스크롤뷰를 모두 삭제하고 새로 생성
		if (null != unitScrollRectUI)
		{
			unitScrollRectUI.RemoveAll();
			unitScrollRectUI.Init();
			// The pool is created once here and reused for every page and tab.
			masterySlotUIs = new UserInfoMasterySlotUI[displayCount];
			for (int i = 0; i < displayCount; i++)
			{
				masterySlotUIs[i] = unitScrollRectUI.AddItem<UserInfoMasterySlotUI>();
				// Each later slot gets a z one step more negative than the one before it.
				masterySlotUIs[i].rectTransform.localPosition = new Vector3(masterySlotUIs[i].rectTransform.localPosition.x, masterySlotUIs[i].rectTransform.localPosition.y, -i);
			}
		}

		/// 마스터리 슬롯셋의 정보를 리스트로 구축
		lstSlotInfo = GetSlotSetInfoList(currMasteryType);
	}

	#endregion virtual UIBase

	public override bool Shuts()
	{
        SetActive(false);
        return true;
    }

	/// <summary>
	/// Hides the tooltip, resets to page 0 through the toggles, and binds the first page. It does
	/// not update the point text or the buttons.
	/// </summary>
	public void Apply()
	{
		if (descTooltipUI != null)
		{
			descTooltipUI.Active(Vector2.zero, string.Empty, string.Empty, false);
			descTooltipUI.Off();
		}

		ApplyPage();

		ApplySlotUIs(lstSlotInfo, currPage);
	}

	public void Refresh()
	{
		RefreshSlots();
		RefreshDisplay(currMasteryType);
	}

	void ApplyPage()
	{
		foreach (ToggleEx toggle in toggles)
		{
			if (null != toggle)
				toggle.isOn = false;
		}
		if (toggles != null && 0 < toggles.Length && null != toggles[0])
			toggles[0].isOn = true;

		currPage = 0;
	}

	/// <summary>
	/// Item page*displayCount+i goes into slot Length-1-i, so the pool fills in reverse order.
	/// </summary>
	void ApplySlotUIs(List<UserInfoMasterySlotUI.SetInfo> lstSetInfo, int page)
	{
		if (null == lstSetInfo || lstSetInfo.Count < 0 || null == masterySlotUIs || null == contents)
			return;
		
		for(int i = 0; i < masterySlotUIs.Length; i++)
		{
			if (null == masterySlotUIs[i])
				continue;

			// With a pool of displayCount slots, currSlotIDX equals i.
			int idx					= page * (displayCount) + i;
			// This reads currPage, not the page argument, so callers set currPage first.
			bool isLastPage			= currPage == maxPage;
			int currSlotIDX			= idx % displayCount;
			int remainSlotCnt		= lstSetInfo.Count % displayCount;					//마지막 페이지가 몇개가 남는지 ex)스킬이 7개 있고 슬롯이 5개인 수련장일 경우 7 % 5 = 2 (2개가 남음)
			// Example: 7 steps and 5 slots on the last page gives a remainder of 2, so i 0 and 1
			// are shown and i 2 to 4 are hidden. A remainder of 0 hides nothing. An empty list
			// hides every slot.
			bool isRemainSlotZero	= currSlotIDX != 0 && remainSlotCnt != 0 && i >= remainSlotCnt || lstSetInfo.Count == 0;		//마지막 페이지에서 (데이타가 0개이상 0 > -1 에서 걸림)

			// 마지막페이지, 그리고 마지막 페이지에서 마스터리스텝이 0개 이상일때(마지막 페이지에 슬롯이 여러개 있을 때) 0개 이상 0 > -1 가 되어 밑에 조건문은 무시됨
			if (isLastPage && isRemainSlotZero != false)
			{
				/// 뒤에 널값 컨덴츠 없애기
                UIUtil.SetActive(masterySlotUIs[masterySlotUIs.Length - 1 - i], false);
				continue;
			}

            UIUtil.SetActive(masterySlotUIs[masterySlotUIs.Length - 1 - i], true);

			int nIndex = page * displayCount + i;

			// Beyond the list's end the slot is left active but not rebound.
			if (nIndex >= lstSetInfo.Count)
				continue;

			// Each bound step reports hover and press through OnActiveDescription so the shared
			// tooltip can react.
			lstSetInfo[nIndex].onActiveDescription = OnActiveDescription;
			masterySlotUIs[masterySlotUIs.Length - 1 - (i)].Apply(lstSetInfo[nIndex]);
		}

		contents.anchoredPosition = new Vector3(0f, 0f);
    }

	/// <summary>
	/// Shows the remaining points and enables Prev only above page 0, Next only below maxPage, and
	/// Reset as the core allows.
	/// </summary>
	void RefreshDisplay(Mastery.Type type)
	{
		UIUtil.SetText(text_LevelUpPoint, masteryMgr.GetCore(currMasteryType).remainPoint);
		UIUtil.SetButtonEnabled(button_Prev, currPage > 0);
		UIUtil.SetButtonEnabled(button_Next, currPage < maxPage);
		UIUtil.SetButtonEnabled(button_Reset, masteryMgr.GetCore(currMasteryType).IsPossibleReset());
	}

	void RefreshSlots()
	{
		for (int i = 0; i < masterySlotUIs.Length; i++)
		{
			if (null == masterySlotUIs[i])
				continue;

			masterySlotUIs[i].Refresh();
		}
    }

	/// <summary>
	/// Refreshes only the first slot that holds the unit with this TID, passing that slot's lock
	/// state.
	/// </summary>
	void RefreshUnit(int masteryTID)
	{
		for (int i = 0; i < masterySlotUIs.Length; i++)
		{
			if (null == masterySlotUIs[i])
				continue;

			UserInfoMasteryUnitUI unitUI = masterySlotUIs[i].GetUnitUI(masteryTID);
			if (null != unitUI)
			{
				unitUI.Refresh(masterySlotUIs[i].isLock);
				break;
			}
		}
	}

	void SetPage(int page)
	{
		currPage = page;
		// Clamping keeps Prev and Next clicks within 0 to maxPage.
		currPage = Mathf.Clamp(currPage, 0, maxPage);
		ApplySlotUIs(lstSlotInfo, currPage);
		RefreshDisplay(currMasteryType);
	}

	/// 스킬셋에 들어가는 셋 정보를 리스트로 변형해서 return
	List<UserInfoMasterySlotUI.SetInfo> GetSlotSetInfoList(Mastery.Type type)
	{
		List<UserInfoMasterySlotUI.SetInfo> lstSetInfo = new List<UserInfoMasterySlotUI.SetInfo>();
		// If the table returns null, null is returned and maxPage keeps its previous value.
		List<UserMasteryStepData> lstStepData = UserMasteryStepTBL.GetList(stepData => stepData.type == (int)type);

		if(null == lstStepData)
		{
			return null;
		}

		for(int i = 0; i < lstStepData.Count; i++)
		{
			UserInfoMasterySlotUI.SetInfo setInfo = new UserInfoMasterySlotUI.SetInfo();
			setInfo.data						= lstStepData[i];
			lstSetInfo.Add(setInfo);
		}

		/// 갯수 / displayCount로 최대페이지 결정
		maxPage = (lstSetInfo.Count != 0 ? lstSetInfo.Count - 1 : 0) / displayCount;		
		return lstSetInfo;
	}

	#region Event

	/// <summary>
	/// pivot is dereferenced only after masteryBase passes the null check.
	/// </summary>
	public void OnActiveDescription(bool isActive, Mastery.MasteryBase masteryBase, RectTransform pivot)
	{
		if (null == masteryBase)
			return;
		
		if (null != descTooltipUI)
			descTooltipUI.Active(pivot.position, masteryBase.tooltipTitle, masteryBase.tooltipDescription, isActive);
	}

	public void OnClickNext()
	{
		SetPage(currPage + 1);
	}

	public void OnClickPrev()
	{
		SetPage(currPage - 1);
	}

	/// <summary>
	/// Does nothing when the type has no reset table row. Otherwise it asks for confirmation,
	/// quoting the cost and the currency name.
	/// </summary>
	public void OnClickPointReset()
	{
		User.MasteryManager.Core masteryCore = masteryMgr.GetCore(currMasteryType);
		UserMasteryResetTBLData masteryResetTBLData = UserMasteryResetTBL.GetData(resetData => resetData.type == (int)currMasteryType);

		if (masteryResetTBLData == null) { return; }

		MessageBoxUI.Open(
		MsgType.OkCancel
		, delegate (MsgID id) {
			if (id == MsgID.Ok)
			{
				// On Ok the money is checked again at that moment. A shortfall shows a message
				// naming the currency, and otherwise the reset request is sent for the current
				// type.
				if (Singleton<UserInfo>.Inst.GetMoney((MoneyType)masteryResetTBLData.currencyType) < masteryResetTBLData.currencyValue)
				{
					MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetStringFormat(930919, Manage.Utility.GetMoneyString((MoneyType)masteryResetTBLData.currencyType)), 0.0f);
					return;
				}
				Singleton<DataGlobalProtocol>.Inst.OnSend_R_ACCOUNT_MASTERY_PAGE_RESET((int)currMasteryType);
			}
		}
		, Manage.Utility.GetStringFormat(929301, masteryResetTBLData.currencyValue, Manage.Utility.GetMoneyString((MoneyType)masteryResetTBLData.currencyType))
		);
	}

	public void OnClickEffectPopup()
	{
		MasteryEffectBoxUI.SetInfo setInfo = new MasteryEffectBoxUI.SetInfo();
		// The tab index is the mastery type's value minus one.
		setInfo.currentTab = (MasteryEffectBoxUI.Tab)((int)currMasteryType - 1);
		setInfo.isLarge = false;
		MasteryEffectBoxUI.Open(setInfo);
	}

	public void OnToggleMyClub()
	{
        ChangeTab(Mastery.Type.MyClub);
	}

	public void OnToggleChallenge()
	{
        ChangeTab(Mastery.Type.Challenge);
    }

	/// <summary>
	/// Reloads the step list and maxPage for the new type and binds page 0. The following Refresh
	/// updates the bound slots, the points and the buttons. The toggles are not reset here.
	/// </summary>
	void ChangeTab(Mastery.Type type)
	{
		/// 타입을 변경
		currMasteryType = type;

		lstSlotInfo = GetSlotSetInfoList(type);
		currPage = 0;

		// The page argument is 0, and isLastPage inside ApplySlotUIs reads currPage, which is now 0 too.
		ApplySlotUIs(lstSlotInfo, 0);	// 탭이 변경될 때 무조건 0페이지로 이동

		Refresh();
	}
	#endregion Event
}
