/*
 * Shows a box summarising a player's exit from a championship room. It lists the room name, the
 * round, the opponent's emblem, level and name, and how the match was decided with the top and
 * bottom scores. It also shows any reward item. Apply fills every section from a SetInfo and sets
 * a flag. On the next LateUpdate that flag forces a single layout rebuild of the listed
 * RectTransforms. Each way of closing ends in ClosePopup, which hides the box and then runs the
 * optional onCloseAction.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ChampionshipExitBoxUI : UIBase
{
	public class SetInfo
	{
		public string roomName;

		public int roundOf;

		public Championship.RoundMatch userMatch;

		public Championship.User enemyInfo;

		public ItemUnitEx rewardItem;

		public Action onCloseAction;

		/// <summary>
		/// Nulls or zeroes every field, so a reused SetInfo carries no match, reward or close
		/// callback from earlier use.
		/// </summary>
		public void Reset()
		{
			roomName = null;
			roundOf = 0;
			userMatch = null;
			enemyInfo = null;
			rewardItem = null;
			onCloseAction = null;
		}
	}

	[SerializeField]
	private PopupFrameUI frameUI;

	[SerializeField]
	private Unit.UnitStringUI unit_String;

	[SerializeField]
	private Lorrotix.UI.UILabel label_RoomName;

	[SerializeField]
	private Lorrotix.UI.UILabel label_ResultTitle;

	[SerializeField]
	private Lorrotix.UI.UILabel label_RewardTitle;

	[SerializeField]
	private Lorrotix.UI.UISprite sprite_Emblem;

	[SerializeField]
	private Lorrotix.UI.UILabel label_UserName;

	[SerializeField]
	private Lorrotix.UI.UISprite sprite_HR;

	[SerializeField]
	private Lorrotix.UI.UISprite sprite_HIT;

	[SerializeField]
	private Lorrotix.UI.UISprite sprite_SO;

	[SerializeField]
	private Lorrotix.UI.UISprite sprite_Away;

	[SerializeField]
	private Lorrotix.UI.UILabel label_Score;

	[SerializeField]
	private Unit.UnitItemUI unit_Reward;

	[SerializeField]
	private Lorrotix.UI.UILabel label_RewardName;

	[SerializeField]
	private Lorrotix.UI.UILabel label_Result;

	[SerializeField]
	private GameObject go_EmptyReward;

	[SerializeField]
	private GameObject go_ValueReward;

	/// <summary>
	/// Layout roots rebuilt after new content is applied, so their sizes match the new text.
	/// </summary>
	[SerializeField]
	private RectTransform[] rt_Rebuilds;

	private SetInfo mSetInfo;

	/// <summary>
	/// Set by Apply and cleared by the first ResetPosition that follows, so each rebuild runs once
	/// per Apply.
	/// </summary>
	private bool isResetPosition;

	/// <summary>
	/// Returns the live box's SetInfo, or a new empty one when the box or its data is absent.
	/// </summary>
	public static SetInfo GetSetInfo()
	{
		ChampionshipExitBoxUI uI = MainUI.GetUI<ChampionshipExitBoxUI>(UI.ChampionshipExitBoxUI);
		if ((UnityEngine.Object)null != (UnityEngine.Object)uI && uI.mSetInfo != null)
		{
			return uI.mSetInfo;
		}
		return new SetInfo();
	}

	public static ChampionshipExitBoxUI Open(SetInfo setInfo)
	{
		ChampionshipExitBoxUI championshipExitBoxUI = MainUI.ActiveUI<ChampionshipExitBoxUI>(UI.ChampionshipExitBoxUI, new UIResc(2030), 920, true);
		if ((UnityEngine.Object)null != (UnityEngine.Object)championshipExitBoxUI)
		{
			championshipExitBoxUI.Apply(setInfo);
		}
		return championshipExitBoxUI;
	}

	public static void Close()
	{
		ChampionshipExitBoxUI uI = MainUI.GetUI<ChampionshipExitBoxUI>(UI.ChampionshipExitBoxUI);
		if ((UnityEngine.Object)null != (UnityEngine.Object)uI)
		{
			uI.ClosePopup();
		}
	}

	/// <summary>
	/// Defers the rebuild to LateUpdate, after the labels and sprites set in Apply are in place for
	/// the frame.
	/// </summary>
	private void LateUpdate()
	{
		ResetPosition();
	}

	public override void Init()
	{
		base.Init();
		InitString();
		if ((UnityEngine.Object)null != (UnityEngine.Object)frameUI)
		{
			frameUI.Init();
		}
	}

	public override bool Shuts()
	{
		ClosePopup();
		return true;
	}

	/// <summary>
	/// A null setInfo is stored but skips every section, leaving the previous content and no
	/// rebuild flag.
	/// </summary>
	public void Apply(SetInfo setInfo)
	{
		mSetInfo = setInfo;
		if (mSetInfo != null)
		{
			ApplyFrame();
			ApplyRoom();
			ApplyMatch();
			ApplyReward();
			isResetPosition = true;
		}
	}

	/// <summary>
	/// Hides the box before running onCloseAction. mSetInfo is kept, so the callback runs again on
	/// each later close.
	/// </summary>
	private void ClosePopup()
	{
		SetActive(false);
		if (mSetInfo != null && mSetInfo.onCloseAction != null)
		{
			mSetInfo.onCloseAction();
		}
	}

	private void InitString()
	{
		// Fixed captions for three text slots; match-dependent titles are set in ApplyMatch.
		Unit.UnitStringUI.Set(unit_String, 0, 951164);
		Unit.UnitStringUI.Set(unit_String, 1, 951115);
		Unit.UnitStringUI.Set(unit_String, 2, 950145);
	}

	private void ApplyFrame()
	{
		if (!((UnityEngine.Object)null == (UnityEngine.Object)frameUI))
		{
			frameUI.Apply(950552);
		}
	}

	private void ApplyRoom()
	{
		UIUtil.SetText(label_RoomName, mSetInfo.roomName);
	}

	private void ApplyMatch()
	{
		// Needs both the match and the enemy info. Without either, the match labels and sprites
		// keep their earlier values.
		if (mSetInfo.userMatch != null && mSetInfo.enemyInfo != null)
		{
			// One round name fills the result title, reward title and result text.
			string championshipRoundOfName = Championship.Utility.GetChampionshipRoundOfName(mSetInfo.roundOf);
			UIUtil.SetImage(sprite_Emblem, Manage.Emblem.Utility.GetUserEmblem(mSetInfo.enemyInfo.emblemTID));
			UIUtil.SetText(label_UserName, 951160, mSetInfo.enemyInfo.accountLV, mSetInfo.enemyInfo.accountName);
			UIUtil.SetText(label_ResultTitle, 951162, championshipRoundOfName);
			UIUtil.SetText(label_RewardTitle, 951163, championshipRoundOfName);
			UIUtil.SetText(label_Result, 951165, championshipRoundOfName);
			// Shows at most one of the four sprites, the one for the match's drawType. Any other
			// drawType leaves all four hidden.
			UIUtil.SetActive(sprite_HR, mSetInfo.userMatch.drawType == Championship.DrawRecType.HR);
			UIUtil.SetActive(sprite_HIT, mSetInfo.userMatch.drawType == Championship.DrawRecType.HIT);
			UIUtil.SetActive(sprite_SO, mSetInfo.userMatch.drawType == Championship.DrawRecType.SO);
			UIUtil.SetActive(sprite_Away, mSetInfo.userMatch.drawType == Championship.DrawRecType.FIELD);
			UIUtil.SetText(label_Score, 951161, mSetInfo.userMatch.topScore, mSetInfo.userMatch.botScore);
		}
	}

	private void ApplyReward()
	{
		// With no reward item, only the empty-reward placeholder is shown and the item widgets are
		// left untouched.
		if (mSetInfo.rewardItem == null)
		{
			UIUtil.SetActive(go_EmptyReward, value: true);
			UIUtil.SetActive(go_ValueReward, value: false);
			return;
		}
		UIUtil.SetActive(go_EmptyReward, value: false);
		UIUtil.SetActive(go_ValueReward, value: true);
		if ((UnityEngine.Object)null != (UnityEngine.Object)unit_Reward)
		{
			// Shows the item with its count, using the xCOUNT name style, next to the item's name
			// from its data.
			unit_Reward.Apply(mSetInfo.rewardItem.itemTID, mSetInfo.rewardItem.itemCount, Unit.UnitItemUI.NameType.xCOUNT);
		}
		UIUtil.SetText(label_RewardName, mSetInfo.rewardItem.itemData.itemName);
	}

	private void ResetPosition()
	{
		if (isResetPosition)
		{
			isResetPosition = false;
			RectTransform[] array = rt_Rebuilds;
			// LayoutRebuilder.ForceRebuildLayoutImmediate recomputes each root's layout now
			// instead of waiting for Unity's deferred layout pass.
			foreach (RectTransform target in array)
			{
				LayoutRebuilder.ForceRebuildLayoutImmediate(target);
			}
		}
	}

	public void OnClickClose()
	{
		ClosePopup();
	}
}
