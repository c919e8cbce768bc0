/*
 * Open reads the team's current uniform from the quick match manager and passes it to Apply, which
 * builds a TID-sorted list from the uniform table and points the index at that uniform. Prev and
 * Next move the index around the list with wrap-around, and Refresh redraws the name, description
 * and icon each time. OK reads the chosen TID and the callback before the static Close drops the
 * callback, then hands the TID on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup to choose the uniform the user's team wears in a quick match. It cycles through the
/// uniform table, starting from the one the team wears now, and hands the chosen uniform TID to
/// the caller on OK.
/// </summary>
public class QuickMatchUniformUI : UIBase
{
	[SerializeField] private PopupFrameUI frameUI = null;
	[SerializeField] private Text text_Name = null;
	[SerializeField] private Text text_Desc = null;
	[SerializeField] private Image image_Icon = null;

	private readonly List<int> mUniformTIDs = new List<int>();
	private int mIndex = 0;
	private Action<int> mOnApply = null;

	public int curUniformTID
	{
		// An empty list gives 0, which OnClickOk refuses to hand on.
		get { return (0 <= mIndex && mIndex < mUniformTIDs.Count) ? mUniformTIDs[mIndex] : 0; }
	}

	public override void Init()
	{
		base.Init();
		if (null != frameUI) { frameUI.Init(); }
	}

	public override bool Shuts()
	{
		Close();
		return true;
	}

	public void Apply(int uniformTID, Action<int> onApply)
	{
		mOnApply = onApply;

		mUniformTIDs.Clear();
		Dictionary<int, UniformListData> dic = UniformListTBL.GetDicData();
		if (null != dic)
		{
			mUniformTIDs.AddRange(dic.Keys);
			// Sorting fixes the browse order by TID rather than by the dictionary's key order.
			mUniformTIDs.Sort();
		}

		// A uniform missing from the table starts the list at its first row.
		mIndex = Math.Max(0, mUniformTIDs.IndexOf(uniformTID));
		Refresh();
	}

	private void Refresh()
	{
		UniformListData data = UniformListTBL.GetData(curUniformTID);
		if (null != text_Name) { text_Name.text = (null != data) ? Manage.Utility.GetString(data.uniformName) : string.Empty; }
		if (null != text_Desc) { text_Desc.text = (null != data) ? Manage.Utility.GetString(data.descriptionTID) : string.Empty; }
		if (null != image_Icon) { image_Icon.gameObject.SetActive(null != data); }
	}

	public void OnClickPrev()
	{
		if (0 == mUniformTIDs.Count) { return; }
		// Adding Count before subtracting keeps the index non-negative: with 5 uniforms, index 0
		// goes to (0 + 5 - 1) % 5 = 4.
		mIndex = (mIndex + mUniformTIDs.Count - 1) % mUniformTIDs.Count;
		Refresh();
	}

	public void OnClickNext()
	{
		if (0 == mUniformTIDs.Count) { return; }
		mIndex = (mIndex + 1) % mUniformTIDs.Count;
		Refresh();
	}

	public void OnClickOk()
	{
		int uniformTID = curUniformTID;
		// The callback is copied first because Close sets mOnApply to null.
		Action<int> onApply = mOnApply;
		Close();
		if (0 < uniformTID && null != onApply) { onApply(uniformTID); }
	}

	public void OnClickClose()
	{
		Close();
	}

	///////////////////////////// STATIC ////////////////////////////////

	public static QuickMatchUniformUI Open(Action<int> onApply)
	{
		QuickMatchUniformUI ui = MainUI.ActiveUI<QuickMatchUniformUI>(UI.QuickMatchUniformUI, new UIResc("QuickMatch", "QuickMatchUniformUI"), 900, true);
		if (null != ui)
		{
			DataCenter.QuickMatchManagerX mgr = DataCenter.Inst.quickMatchMgr;
			// Without a manager or team the popup gets 0, which is missing from the table, so it
			// starts at the first row.
			int uniformTID = (null != mgr && null != mgr.myTeam) ? mgr.myTeam.uniformTID : 0;
			ui.Apply(uniformTID, onApply);
		}
		return ui;
	}

	public static void Close()
	{
		QuickMatchUniformUI ui = MainUI.GetUI<QuickMatchUniformUI>(UI.QuickMatchUniformUI);
		if (null != ui)
		{
			// Dropping the callback means a dismissed popup can no longer call the caller's
			// action.
			ui.mOnApply = null;
			ui.SetActive(false);
		}
	}
}
