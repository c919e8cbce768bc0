/*
 * Pages through a two-step match result screen: a result view at page 0 and an experience view at
 * page 1, each a child UI loaded once in Init. Refresh hides both and shows only the current page.
 * Stepping forward past the last page raises onPageEnd instead of changing page.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;

public class MyClubVersusMatchResultSceneUI : UIManager
{
	public enum Page
	{
		ResultView,
		ExpView,

		/// <summary>
		/// Max is a sentinel one past the last page, and OnNextPage compares against it to detect
		/// the end.
		/// </summary>
		Max
	}

	[SerializeField] Button button_Prev;
	[SerializeField] Button button_Next;
	[SerializeField] Text text_Next;

	MatchResultUI uiMatchResult;
	MatchResultExpModeUI uiExpMode;

	bool isVaild { get { return null != uiMatchResult ? true : false; } }
	Match.DataManager matchMgr { get { return GameData.matchDataMgr; } }

	private Page currPage { get; set; }

	public Action onPageEnd { get; set; }

	public override void Init()
	{
		NewBases(2);

		base.Init();

		if (null == uiMatchResult)
		{
			uiMatchResult = MatchResultUI.Load(this, 0, gameObject);
		}

		if (null == uiExpMode)
		{
			uiExpMode = MatchResultExpModeUI.Load(this, 1, gameObject);
		}

		SetActiveAll(false);
	}

	public override void Clear()
	{
		base.Clear();
	}

	public override bool Shuts()
	{
		// A shut request is passed on only on the result page, and only when the result UI exists;
		// every other case returns false.
		if (Page.ResultView == currPage && null != uiMatchResult) {			// 최종 결과가 나왔을 시 종료시키지않는다.
			return uiMatchResult.Shuts() ? true : false;
		}

		return false;
	}

	public void Apply()
	{
		Refresh(Page.ResultView);
	}

	public void Refresh(Page page)
	{
		currPage = page;

		// Everything is hidden first, so exactly one page view ends up active.
		SetActiveAll(false);

		switch(currPage)
		{
			case Page.ResultView:
				ActiveResult();
				break;
			case Page.ExpView:
				ActiveExp();
				break;
		}
	}

	private void ActiveResult()
	{
		if (null == uiMatchResult)
			return;

		uiMatchResult.SetActive(true);
		uiMatchResult.SetResult(matchMgr);
	}

	private void ActiveExp()
	{
		if (null == uiExpMode)
			return;

		uiExpMode.SetActive(true);
		uiExpMode.Apply(null);
	}

	/// =============================================
	/// 페이지 넘어 가기 
	/// ----------------------------------------------
	private void OnPageMax()
	{
		if (null != onPageEnd)
			onPageEnd();
	}

	/// ==========================================
	/// Public
	/// ----------------------------------------------
	public void OnNextPage()
	{
		// Example: from ExpView (1) the next value is 2, which equals Max, so onPageEnd fires and
		// currPage stays ExpView.
		var nextPage = (Page)(currPage + 1);

		if (Page.Max == nextPage)
			OnPageMax();
		else
			Refresh(nextPage);
	}

	public void OnPrevPage()
	{
		// Page 0 is the first page, so going back from it does nothing.
		if (0 == (int)currPage)
			return;

		Refresh((Page)(currPage - 1));
	}

	public void OnOkSound()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
	}

	public void OnClickPrev()
	{
		OnPrevPage();
	}

	public void OnClickNext()
	{
		OnNextPage();
	}

}
