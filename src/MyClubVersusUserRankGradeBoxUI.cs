/*
 * Shows a ranking popup with two tabs: a paged individual ranking list and a weekly grade reward
 * list, plus a header describing the player's own rank or grade. Open activates the popup, runs
 * Init and then Apply, which stores the versus info, builds the grade list and shows the rank tab.
 * Page buttons and the rank tab button do not redraw locally; they raise onClickRankPage. The
 * static Refresh is what redraws the rank list and switches back to the rank tab. The grade tab
 * switches locally, because its list was already built in Apply.
 */
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;
using Manage;
using MyClub;
using System.Collections.Generic;
using Utility = Manage.Utility;

public class MyClubVersusUserRankGradeBoxUI : UIBase
{
	public enum Type
	{
		/// <summary>
		/// The enum values double as indices into label_Tabs: UserRank is 0 and Grade is 1.
		/// </summary>
		UserRank,
		Grade,
	}

	[SerializeField] PopupFrameUI       uiFrame;
	[SerializeField] UILabel[]          label_Tabs;

	[System.Serializable]
	public class UserInfoUI
	{
		public Unit.UnitStringUI            stringUIs;
		public UILabel                      label_Title;
		public UISprite                     sprite_Grade;
		public UILabel                      label_Grade;
		public UILabel                      label_Title_Value;
		public UILabel                      label_Value;
		public Unit.UnitItemUI              uiReward;
		public GameObject                   go_RewardEmtpy;
		public GameObject                   go_Info;
		public GameObject                   go_Placement;

		//==============================================
		// 초기화
		//----------------------------------------------
		public void Init()
		{
			SetStaticUIs();
		}

		//==============================================
		// 텍스트 설정
		//----------------------------------------------
		private void SetStaticUIs()
		{
			Unit.UnitStringUI.Set(stringUIs, 0, 930291); // 전주
			Unit.UnitStringUI.Set(stringUIs, 1, 930290); // 등급
			Unit.UnitStringUI.Set(stringUIs, 2, 930329); // 이번 주 순위 정보
			Unit.UnitStringUI.Set(stringUIs, 3, 930217); // 탈락 시 보상
		}

		public void Apply(MyClub.VersusInfo versusInfo, MyClubVersusUserRankGradeBoxUI.Type type)
		{
			bool isRank = Type.UserRank == type;

			UIUtil.SetText(label_Title, isRank ? 930309 : 930289);
			UIUtil.SetText(label_Title_Value, isRank ? 931173 : 930293);

			// Both panels are hidden first, so exactly one of them ends up active, chosen by
			// placement status.
			UIUtil.SetActive(go_Info,        false);
			UIUtil.SetActive(go_Placement,   false);

			// Placement status is read from the club manager singleton for this versus type. In
			// the placement branch the reward and grade icon are not updated.
			if (Singleton<MyClubManager>.Inst.placementMatchRec.IsPlacement(versusInfo.type))
			{
				UIUtil.SetActive(go_Placement, true);

				UIUtil.SetText(label_Value, "-");
				UIUtil.SetText(label_Grade, "-");
			}
			else
			{
				UIUtil.SetActive(go_Info, true);

				// Rank mode shows the current rank and grade mode shows the win points; both
				// numbers pass through GetMoneyText before formatting.
				UIUtil.SetText(label_Value, isRank ? Utility.GetStringFormat(930295, Utility.GetMoneyText(versusInfo.curRank.rank)) : Utility.GetStringFormat(930298, Utility.GetMoneyText(versusInfo.curRank.winPoint)));

				if (isRank)
					SetRankReward(versusInfo);
				else
					SetGradeReward(versusInfo);

				SetGrade(versusInfo);
			}
		}

		private void SetGrade(VersusInfo info)
		{
			// A grade with no table row is shown with a fixed string and no icon instead of a
			// grade name and sprite.
			var gradeData = MyClubVersusGradePointTBL.GetData((int)info.type, info.curRank.grade);
			if (gradeData == null)
			{
				UIUtil.SetText(label_Grade, 930297); // 랭커
				UIUtil.SetActive(sprite_Grade, false);
			}
			else
			{
				UIUtil.SetText(label_Grade, gradeData.name);
				UIUtil.SetActive(sprite_Grade, true);
				UIUtil.SetImage(sprite_Grade, MyClub.Utility.GetMyClubAtlas(), gradeData.icon);
			}
		}

		private void SetRankReward(MyClub.VersusInfo info)
		{
			if (null == uiReward)
				return;

			// The reward row is looked up by versus type, the individual rank type and the current
			// rank. A missing row or an invalid item hides the reward and shows the empty
			// placeholder.
			var rankData = MyClubVersusWeeklyResultRankTBL.GetData((int)info.type, (int)MyClub.Versus.RankType.Individual, info.curRank.rank);
			if (rankData == null)
			{
				UIUtil.SetActive(uiReward, false);
				UIUtil.SetActive(go_RewardEmtpy, true);
				return;
			}

			if (!rankData.item.isValid)
			{
				UIUtil.SetActive(uiReward, false);
				UIUtil.SetActive(go_RewardEmtpy, true);
				return;
			}

			UIUtil.SetActive(uiReward, true);
			UIUtil.SetActive(go_RewardEmtpy, false);
			uiReward.Apply(rankData.item.itemTID, rankData.item.itemCount, Unit.UnitItemUI.NameType.NAMEXCOUNTITARICFORCED);
		}

		private void SetGradeReward(MyClub.VersusInfo info)
		{
			if (null == uiReward)
				return;

			// Same rule as the rank reward, but the row is keyed by the current grade.
			var gradeData = MyClubVersusWeeklyResultGradeTBL.GetData((int)info.type, info.curRank.grade);
			if (gradeData == null)
			{
				UIUtil.SetActive(uiReward, false);
				UIUtil.SetActive(go_RewardEmtpy, true);
				return;
			}

			if (!gradeData.item.isValid)
			{
				UIUtil.SetActive(uiReward, false);
				UIUtil.SetActive(go_RewardEmtpy, true);
				return;
			}

			UIUtil.SetActive(uiReward, true);
			UIUtil.SetActive(go_RewardEmtpy, false);
			uiReward.Apply(gradeData.item.itemTID, gradeData.item.itemCount, Unit.UnitItemUI.NameType.NAMEXCOUNTITARICFORCED);
		}
	}

	[System.Serializable]
	public class RankInfoUI
	{
		public Unit.UnitStringUI                    stringUIs;
		public MyClubVersusUserRankListItemUI[]     uiList;

		public UILabel                              label_Page;
		public UIButton                             button_Prev;
		public UIButton                             button_Next;

		public GameObject                           go_This;

		public System.Action<int>                   onClickPage;
		public System.Action<MyClub.VersusMatchTeam> onClickLineup;

		private int                                 curPage;
		private int                                 maxPage;

		//==============================================
		// 초기화
		//----------------------------------------------
		public void Init()
		{
			// Pages are 1-based; 1/1 is the state before any Apply.
			curPage                                     = 1;
			maxPage                                     = 1;
			UIUtil.SetButtonAction(button_Prev,         OnClickPrev);
			UIUtil.SetButtonAction(button_Next,         OnClickNext);
			SetStaticUIs();
		}
		public void Clear()
		{

		}


		private void SetStaticUIs()
		{
			Unit.UnitStringUI.Set(stringUIs, 0, 931201); // 전체 순위
			Unit.UnitStringUI.Set(stringUIs, 1, 931173); // 전 ...
			Unit.UnitStringUI.Set(stringUIs, 2, 931200); // 등급순위
			Unit.UnitStringUI.Set(stringUIs, 3, 931174); // 이번 ...
		}

		public void Apply(int curPage, int maxPage, MyClub.VersusInfo info, List<MyClub.VersusMatchTeam> lst)
		{
			// Page values below 1 are clamped to 1, so Apply(0, 0, ...) shows 1/1 with both
			// buttons disabled.
			this.curPage    = 1 > curPage ? 1 : curPage;
			this.maxPage    = 1 > maxPage ? 1 : maxPage;

			Clear();
			SetList(info, lst);
			SetButtons();
			UIUtil.SetText(label_Page, string.Format("{0}/{1}", this.curPage, this.maxPage));
		}

		private void SetList(MyClub.VersusInfo info, List<MyClub.VersusMatchTeam> lst)
		{					
			// Each fixed slot shows the list entry at the same index. Slots beyond the list length
			// are hidden, and only the first uiList.Length entries are ever shown.
			for (int i = 0; i < uiList.Length; i++)
			{
				if (lst.Count <= i)
				{
					UIUtil.SetActive(uiList[i], false);
					continue;
				}

				UIUtil.SetActive(uiList[i], true);
				uiList[i].onClickLineup = OnClickLineup;
				uiList[i].Apply(i, (int)info.type, (int)MyClub.Versus.RankType.Individual, lst[i]); // 개인랭킹
			}
		}

		private void SetButtons()
		{
			// Example: curPage 3 of maxPage 3 disables Next only; curPage 1 of 1 disables both
			// buttons.
			bool isPrevEnd = 1 >= curPage;
			bool isNextEnd = maxPage <= curPage;

			UIUtil.SetButtonEnabled(button_Prev, !isPrevEnd);
			UIUtil.SetButtonEnabled(button_Next, !isNextEnd);
		}

		private void OnClickPrev()
		{
			// The neighbouring page is checked against the range again, so a click at either end
			// raises nothing.
			int nextPage = curPage;
			nextPage -= 1;
			if (nextPage < 1)
				return;

			if (null != onClickPage)
				onClickPage(nextPage);
		}

		private void OnClickNext()
		{
			int nextPage = curPage;
			nextPage += 1;
			if (maxPage < nextPage)
				return;

			if (null != onClickPage)
				onClickPage(nextPage);
		}

		private void OnClickLineup(MyClub.VersusMatchTeam    data)
		{	
			if (null != onClickLineup)
				onClickLineup(data);
		}

		public void SetActive(bool isActive)
		{
			UIUtil.SetActive(go_This, isActive);
		}
	}

	[System.Serializable]
	public class GradeInfoUI
	{
		public Unit.UnitStringUI                        stringUIs;
		public Unit.UnitScrollRectUI                    uiScrollRect;

		public GameObject                               go_This;

		//==============================================
		// 초기화
		//----------------------------------------------
		public void Init()
		{
			if (null != uiScrollRect)
				uiScrollRect.Init();

			SetStaticUIs();
		}
		public void Clear()
		{
			if (null != uiScrollRect)
				uiScrollRect.RemoveAll();
		}
		private void SetStaticUIs()
		{
			Unit.UnitStringUI.Set(stringUIs, 0, 930313); // 랭크 승수
			Unit.UnitStringUI.Set(stringUIs, 1, 930291); // 전주
			Unit.UnitStringUI.Set(stringUIs, 2, 930293); // 전 ...
			Unit.UnitStringUI.Set(stringUIs, 3, 931174); // 이번 주 ...
		}
		public void Apply(MyClub.VersusInfo info)
		{
			// Existing rows are removed first, so repeated Apply calls do not stack duplicate
			// rows.
			Clear();
			SetList(info);
		}

		private void SetList(MyClub.VersusInfo info)
		{
			var lst = MyClubVersusWeeklyResultGradeTBL.GetDatas((int)info.type);
			if (null != lst)
			{
				var cnt = lst.Count;
				// Rows are added from the end of the table backwards. With 5 rows, table index 4
				// gets display index 0 and index 0 gets 4. Rows without grade-point data are
				// skipped, but the display index still comes from i, so the indices then have
				// gaps.
				for (var i = cnt - 1; i >= 0; --i)
				{
					var gradeData = MyClubVersusGradePointTBL.GetData((int)info.type, lst[i].grade);
					if (gradeData != null)
						AddItem(cnt - (i + 1), gradeData, lst[i]);
				}
			}
		}

		private void AddItem(int idx, MyClubVersusGradePointData gradeData, MyClubVersusWeeklyResultGradeData data)
		{
			// A null item from the scroll rect is skipped without filling anything.
			var ui = uiScrollRect.AddItem<MyClubVersusGradeListItemUI>();
			if (null != ui)
				ui.Apply_Grade(idx, gradeData, data);
		}

		public void SetActive(bool isActive)
		{
			UIUtil.SetActive(go_This, isActive);
		}
	}
	[SerializeField] UserInfoUI uiUserInfo;
	[SerializeField] RankInfoUI uiRank;
	[SerializeField] GradeInfoUI uiGrade;

	MyClub.VersusInfo           versusInfo;

	/// <summary>
	/// Receives the user key of the team whose lineup button was clicked.
	/// </summary>
	public System.Action<int>                       onClickLineup;
	/// <summary>
	/// Arguments are rank type, versus type and page; this class only passes the individual rank
	/// type.
	/// </summary>
	public System.Action<int, int, int>             onClickRankPage;

	//==============================================
	// Public
	//----------------------------------------------
	public static MyClubVersusUserRankGradeBoxUI Open(int curPage, int maxPage, MyClub.VersusInfo versusInfo, List<MyClub.VersusMatchTeam> rankers)
	{
		// Init and Apply run only if MainUI returns a popup; otherwise null is returned and
		// nothing is filled.
		var ui  = MainUI.ActiveUI<MyClubVersusUserRankGradeBoxUI>(UI.MyClubVersusUserRankGradeBoxUI, new UIResc(10056), 920, true, false);
		if(null != ui)
		{
			ui.Init();
			ui.Apply(curPage, maxPage, versusInfo, rankers);
		}

		return ui;
	}

	public static MyClubVersusUserRankGradeBoxUI Refresh(int curPage, int maxPage, MyClub.VersusInfo versusInfo, List<MyClub.VersusMatchTeam> rankers)
	{
		// Redraws only the rank tab of a popup that GetUI finds; if none is found, nothing happens
		// and null is returned.
		var ui  = MainUI.GetUI<MyClubVersusUserRankGradeBoxUI>(UI.MyClubVersusUserRankGradeBoxUI);
		if(null != ui)
		{
			// The header inside SetUserRank is drawn from the versus info stored by Apply, while
			// the list uses the versusInfo argument.
			ui.SetUserRank(curPage, maxPage, versusInfo, rankers);
		}

		return ui;
	}

	public static void Close()
	{
		var ui  = MainUI.GetUI<MyClubVersusUserRankGradeBoxUI>(UI.MyClubVersusUserRankGradeBoxUI);

		if(null != ui)
		{
			ui.OnClickClose();
		}
	}

	public override void Init()
	{
		base.Init();

		if ( null != uiFrame )
		{
			uiFrame.Init();
			uiFrame.SetTitle(930330);	// T_930330:클럽 대항전
		}

		if( null != uiUserInfo)
		{
			uiUserInfo.Init();
		}

		if( null != uiRank)
		{
			uiRank.Init();
			uiRank.onClickLineup    = OnClickLineup;
			uiRank.onClickPage      = OnClickRankPage;
		}

		if(null != uiGrade)
		{
			uiGrade.Init();
		}

		// label_Tabs needs at least two entries, indexed by the Type enum.
		UIUtil.SetText(label_Tabs[0], 930331);
		UIUtil.SetText(label_Tabs[1], 930332);
	}

	public override void Clear()
	{
		base.Clear();
	}

	public override bool Shuts()
	{
		// A shut request always closes the popup and reports it as handled.
		OnClickClose();

		return true;
	}

	public void Apply(int curPage, int maxPage, MyClub.VersusInfo versusInfo, List<MyClub.VersusMatchTeam> rankers)
	{
		// Stored first because SetActiveType reads this field for the header, and the page
		// callbacks read its type.
		this.versusInfo = versusInfo;

		// The grade list is built before the rank tab is shown, so switching to the grade tab
		// later needs no rebuild.
		SetGrade(versusInfo);
		SetUserRank(curPage, maxPage, versusInfo, rankers);
	}

	private void SetUserInfo(VersusInfo versusInfo, MyClubVersusUserRankGradeBoxUI.Type type)
	{
		if (null != uiUserInfo)
			uiUserInfo.Apply(versusInfo, type);
	}

	private void SetUserRank(int curPage, int maxPage, MyClub.VersusInfo versusInfo, List<MyClub.VersusMatchTeam> rankers)
	{
		SetActiveType(MyClubVersusUserRankGradeBoxUI.Type.UserRank);

		if (null != uiRank)
			uiRank.Apply(curPage, maxPage, versusInfo, rankers);
	}

	private void SetGrade(MyClub.VersusInfo versusInfo)
	{
		if (null != uiGrade)
			uiGrade.Apply(versusInfo);
	}

	private void SetTabs(MyClubVersusUserRankGradeBoxUI.Type type, Lorrotix.UI.ColorUnit.State state)
	{
		// The index comes from the Type enum; a null label is skipped.
		if (label_Tabs.Length < (int)type)
			return;

		if (null == label_Tabs[(int)type])
			return;

		label_Tabs[(int)type].SetColorOption(state);
	}

	private void SetActiveType(MyClubVersusUserRankGradeBoxUI.Type type)
	{
		// The header is redrawn on every tab switch, since its titles and reward depend on the tab
		// type.
		SetUserInfo(versusInfo, type);

		if (null != uiRank)
			uiRank.SetActive(false);

		if (null != uiGrade)
			uiGrade.SetActive(false);

		// The chosen panel is shown and its tab label gets the Custom1 colour state, while the
		// other tab gets Custom0.
		switch(type)
		{
			case MyClubVersusUserRankGradeBoxUI.Type.UserRank:
				if (null != uiRank)
					uiRank.SetActive(true);

				SetTabs(MyClubVersusUserRankGradeBoxUI.Type.Grade, Lorrotix.UI.ColorUnit.State.Custom0);
				SetTabs(MyClubVersusUserRankGradeBoxUI.Type.UserRank, Lorrotix.UI.ColorUnit.State.Custom1);
				break;
			case MyClubVersusUserRankGradeBoxUI.Type.Grade:
				if (null != uiGrade)
					uiGrade.SetActive(true);

				SetTabs(MyClubVersusUserRankGradeBoxUI.Type.Grade, Lorrotix.UI.ColorUnit.State.Custom1);
				SetTabs(MyClubVersusUserRankGradeBoxUI.Type.UserRank, Lorrotix.UI.ColorUnit.State.Custom0);
				break;
		}
	}

	private void OnClickLineup(MyClub.VersusMatchTeam    team)
	{
		if (null != onClickLineup)
			onClickLineup(team.userKey);
	}

	private void OnClickRankPage(int page)
	{
		if (null != onClickRankPage)
			onClickRankPage((int)MyClub.Versus.RankType.Individual, (int)versusInfo.type, page);
	}

	//==============================================
	// Event
	//----------------------------------------------
	public void OnClickUserRank()
	{
		// Does not switch tabs itself. It asks for page 1, and the tab changes when the static
		// Refresh calls SetUserRank.
		if (null != onClickRankPage)
			onClickRankPage((int)MyClub.Versus.RankType.Individual/*개인랭킹*/, (int)versusInfo.type, 1);
	}

	public void OnClickGrade()
	{
		// The grade tab switches at once, because Apply already built its list.
		SetActiveType(MyClubVersusUserRankGradeBoxUI.Type.Grade);
	}

	public void OnClickClose()
	{
		SetActive(false);
	}
}
