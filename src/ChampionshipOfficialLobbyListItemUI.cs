/*
 * Displays one official championship room as a list row: room name, roster type, winner reward,
 * join status, a phase label with countdown, and entry limits. Apply binds the room and fills
 * every section once, then flags a layout rebuild that LateUpdate carries out. While a room is
 * bound, Update redraws only the phase label and timer each frame so countdowns keep moving. Join
 * status comes from comparing the championship manager's joined official ID with this room's
 * tryout UID. The three limit tooltips get their text in Apply but start hidden, and the public
 * Show and Hide handlers toggle and resize them.
 */
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;
using Unit;

public class ChampionshipOfficialLobbyListItemUI : UIBase
{
	#region [Variable]
    [SerializeField]
	private UnitStringUI unit_Strings;
	[SerializeField]
	private UnitItemUI unit_RewardItem;
	[SerializeField]
	private UILabel label_RewardName;

	[SerializeField]
	private UILabel label_RoomName;
	[SerializeField]
	private UILabel label_RosterType;
	[SerializeField]
	private UILabel label_RoomState;
	[SerializeField]
	private UILabel label_RoomTimer;
	[SerializeField]
	private UIColorGroup cg_LightColorGroup;
	[SerializeField]
	private UILabel label_JoinState;

	[SerializeField]	//내가 조인하고 있음
	private UISprite sprite_Joining;
	[SerializeField]	//조인가능
	private UISprite sprite_Joinable;
	[SerializeField]	//조인불가
	private UISprite sprite_CantJoin;
	[SerializeField]	//참전가능
	private UISprite sprite_Viewable;
	[SerializeField]	//참전불가
	private UISprite sprite_CantView;

	[SerializeField]
	private UILabel label_JoinLimit;
	[SerializeField]
	private ChampionshipMyClubLimitUI ui_LineupLimitUI;
	[SerializeField]
	private GameObject go_LimitToolTip1;
	[SerializeField]
	private GameObject go_LimitToolTip2;
	[SerializeField]
	private GameObject go_LimitToolTip3;
	[SerializeField]
	private UILabel label_LimitToolTip1;
	[SerializeField]
	private UILabel label_LimitToolTip2;
	[SerializeField]
	private UILabel label_LimitToolTip3;
	
	[SerializeField]
	private RectTransform[] rt_Rebuild;

	Championship.RoomInfo roomInfo = null;
	bool isRebuild = false;

	/// <summary>
	/// Returns 0 when no room is bound, so callers can compare IDs without a null check.
	/// </summary>
	public int uID { get { return (roomInfo == null) ? (0) : (roomInfo.tryout.UID); } }

	public System.Action<int> onAction;
	#endregion [Variable]

	#region [Interface]
	public override void Init()
	{
		base.Init();

		UnitStringUI.Set(unit_Strings, 0, 951008);
		UnitStringUI.Set(unit_Strings, 1, 950607);
		UnitStringUI.Set(unit_Strings, 2, 951009);
	}

	/// <summary>
	/// Only the state label and timer are redrawn per frame; name, reward, join state and limits
	/// change only through Apply.
	/// </summary>
	void Update()
	{
		if (null == roomInfo) return;
		ApplyRoomState();
	}

	/// <summary>
	/// LateUpdate runs after every Update of the frame, so the forced rebuild sees the text that
	/// Apply and Update set in that frame.
	/// </summary>
	void LateUpdate()
	{
		if (false == isRebuild) return;
		Rebuild();
	}
	#endregion [Interface]

	#region [Function]

	/// <summary>
	/// A null room hides the row and leaves roomInfo null, which also stops Update from redrawing.
	/// Every Apply step reads this.roomInfo, so it must be assigned first; the rebuild flag is set
	/// last so the layout is measured after all labels have changed.
	/// </summary>
	public void Apply(Championship.RoomInfo roomInfo)
	{
		this.roomInfo = roomInfo;

		if (null == roomInfo)
		{
			this.SetActive(false);
			return;
		}
		ApplyRoomInfo();
		ApplyReward();
		ApplyJoinState();
		ApplyRoomState();
		ApplyRoomLimit();

		this.isRebuild = true;
	}

	public void Refresh(Championship.RoomInfo roomInfo)
	{
	}

	/// <summary>
	/// Forces an immediate layout pass on each RectTransform in rt_Rebuild, so their sizes match
	/// the new label text without waiting for Unity's deferred layout pass.
	/// </summary>
	void Rebuild()
	{
        foreach (var rt in rt_Rebuild)
        {
			isRebuild = false;
			LayoutRebuilder.ForceRebuildLayoutImmediate(rt);
		}
    }
	#endregion [Function]

	#region [Set Info]

	/// <summary>
	/// Uses the reward for the Winner rank. The item icon is applied before the table lookup, so
	/// when ItemTBL has no row for the TID the icon still shows but the name label keeps its
	/// previous text.
	/// </summary>
	void ApplyReward()
	{
		if (null == unit_RewardItem) return;

		ItemUnit photoFrame = roomInfo.rewards.Get(Championship.RankType.Winner);

		//素材
		unit_RewardItem.Apply(photoFrame.itemTID, photoFrame.itemCount, UnitItemUI.NameType.xCOUNT);

		ItemData itemData = ItemTBL.GetData(photoFrame.itemTID);
		if (null == itemData) return;

		//素材名
		UIUtil.SetText(label_RewardName, itemData.itemName);

		
	}

	void ApplyRoomInfo()
	{
		UIUtil.SetText(label_RoomName, roomInfo.roomName);

		UIUtil.SetText(label_RosterType, roomInfo.rosterData.nameStringID);
	}

	/// <summary>
	/// Picks one of five states. For example, joined ID 12 and room UID 12 give Normal whatever the
	/// phase; joined ID 0 with a Recruit room gives Custom0; joined ID 7 with a StartWait room
	/// gives Custom1; an unjoined PlayBlock room gives Custom2; any other phase, such as Reward,
	/// gives Custom3.
	/// </summary>
	void ApplyJoinState()
	{
		ColorUnit.State state = ColorUnit.State.Normal;
		int stringID = 0;

		var joinInfo = Singleton<ChampionshipManager>.Inst.joinInfo;
		// The own-room check comes first so the joined room always shows as joining instead of by
		// its phase.
		if(joinInfo.officialID == roomInfo.tryout.UID)
        {
			//참가중
			state = ColorUnit.State.Normal;
			stringID = 951104;
		}
		else
        {
			switch (roomInfo.roomState)
			{
				case Championship.RoomState.Recruit:
				case Championship.RoomState.StartWait:
					// [모집중, 시작대기] 경기방
					{
						// An official ID of 0 or less means the player has not joined any room
						// yet.
						if (joinInfo.officialID <= 0)
						{
							// 조인가능
							state = ColorUnit.State.Custom0;
							stringID = 951079;
						}
						else
						{
							// 조인불가(이미 다른방에 조인함)
							state = ColorUnit.State.Custom1;
							stringID = 951080;
						}
					}
					break;

				case Championship.RoomState.PlayReady:
				case Championship.RoomState.PlaySingle:
				case Championship.RoomState.PlayBlock:
					// [입장가능, 경기개시, 대진표 확인중] 경기방
					{
						state = ColorUnit.State.Custom2;
						stringID = 951081;
					}
					break;

				default:
					// [심사확인중, 심사결과, 대회종료] 경기방
					{
						state = ColorUnit.State.Custom3;
						stringID = 951082;
					}
					break;
			}
		}

		// The one state drives the light colors, the label color, and exactly one of the five
		// sprites, so they always agree.
		cg_LightColorGroup.Set(state);
		UIUtil.SetActive(sprite_Joining, state == ColorUnit.State.Normal);
		UIUtil.SetActive(sprite_Joinable, state == ColorUnit.State.Custom0);
		UIUtil.SetActive(sprite_CantJoin, state == ColorUnit.State.Custom1);
		UIUtil.SetActive(sprite_Viewable, state == ColorUnit.State.Custom2);
		UIUtil.SetActive(sprite_CantView, state == ColorUnit.State.Custom3);

		if (null != label_JoinState)
		{
			label_JoinState.SetColorOption(state);
			UIUtil.SetText(label_JoinState, stringID);
		}
	}

	/// <summary>
	/// Called once from Apply and then every frame from Update. Most phases format the room's own
	/// remainTimer, but TryoutPlay, PlayReady and PlaySingle build a new ExpireTimer on each call
	/// from remainSec minus playBlockTerm; remainSec 600 with playBlockTerm 120 passes 480 to
	/// Active.
	/// </summary>
	void ApplyRoomState()
	{
		switch (roomInfo.roomState)
		{
			case Championship.RoomState.Recruit:
				UIUtil.SetText(label_RoomState, 950110);						// 심사중
                UIUtil.SetText(label_RoomTimer, 950130, Manage.Utility.ToExpireTimerString(roomInfo.remainTimer));
                break;

			case Championship.RoomState.TryoutPlay:
                {
					ExpireTimer remainTimer = new ExpireTimer();
					remainTimer.Active(roomInfo.remainSec - roomInfo.playBlockTerm);

					UIUtil.SetText(label_RoomState, 951013);						// 심사중
					UIUtil.SetText(label_RoomTimer, 950130, Manage.Utility.ToExpireTimerString(remainTimer));
					break;
                }

			case Championship.RoomState.TryoutBlock:
				UIUtil.SetText(label_RoomState, 951022);						// 대진표 변경 중
                UIUtil.SetText(label_RoomTimer, 950130, Manage.Utility.ToExpireTimerString(roomInfo.remainTimer));
                break;

			case Championship.RoomState.TryoutReward:
				UIUtil.SetText(label_RoomState, 951036);						// 심사 결과 / 마감 보상 준비 중
				UIUtil.SetText(label_RoomTimer, 950130, Manage.Utility.ToExpireTimerString(roomInfo.remainTimer));
                break;

			case Championship.RoomState.PlayReady:
			case Championship.RoomState.PlaySingle:
				UIUtil.SetText(label_RoomState, 951038, Championship.Utility.GetChampionshipRoundOfName(roomInfo.roundOf));	// 입장가능
				{
					// Play phases also show the hour and minute of the computed expiry next to the
					// remaining time.
					ExpireTimer remainTimer = new ExpireTimer();
					remainTimer.Active(roomInfo.remainSec - roomInfo.playBlockTerm);

					System.DateTime expire = remainTimer.expireTime;
					UIUtil.SetText(label_RoomTimer, 950131, expire.Hour, expire.Minute, Manage.Utility.ToExpireTimerString(remainTimer));
				}
				break;

			case Championship.RoomState.PlayBlock:
				UIUtil.SetText(label_RoomState, 951076, Championship.Utility.GetChampionshipRoundOfName(roomInfo.roundOf));
                {
					var expire = roomInfo.remainTimer.expireTime;
                    UIUtil.SetText(label_RoomTimer, 950131, expire.Hour, expire.Minute, Manage.Utility.ToExpireTimerString(roomInfo.remainTimer));
                }
                break;

			case Championship.RoomState.Reward:
				UIUtil.SetText(label_RoomState, 951014);						// 마감 보상 수령 기간
                {
					var expire = roomInfo.remainTimer.expireTime;
					UIUtil.SetText(label_RoomTimer, 951062, expire.Hour, expire.Minute);
                }
                break;

			// Unlisted phases blank both labels with a single space.
			default:
				UIUtil.SetText(label_RoomState, " ");
				UIUtil.SetText(label_RoomTimer, " ");
				break;
		}

	}

	/// <summary>
	/// The join-limit label starts as the no-limit text and changes only when the join condition
	/// table has a row. Each tooltip looks up its own limit type, and a missing key, a non-positive
	/// TID or a missing table row all produce the no-limit string. All tooltips are hidden at the
	/// end, so a new Apply closes any tooltip left open.
	/// </summary>
	void ApplyRoomLimit()
    {
		UIUtil.SetText(label_JoinLimit, 951002);		//제한 없음

		int conditionID = 0;//참가
		ChampionshipUserJoinConditionData joinLimitData = null;
		if (roomInfo.limits.TryGetValue(Championship.Limit.Type.OfficialJoin, out conditionID) ||(0 < conditionID))
		{
			joinLimitData = ChampionshipUserJoinConditionTBL.GetData(conditionID);
			if(null != joinLimitData)
            {
				UIUtil.SetText(label_JoinLimit, 951103, joinLimitData.titleString_1, joinLimitData.titleString_2);      // 올스타 18+ / 월드 클래스+
			}
		}
		
		//라인 업
		if(null != ui_LineupLimitUI)
        {
			ui_LineupLimitUI.Apply(roomInfo.limits);
        }
		
		//tooltip1. 평균 Value
		ChampionshipLineupConditionData lineupLimitData = null;
		int conditionTID = 0;
		// With a null limits map, TryGetValue is skipped and conditionTID stays 0, which selects
		// the no-limit text.
		if (null != roomInfo.limits)
			roomInfo.limits.TryGetValue(Championship.Limit.Type.Roster_AvgOvr, out conditionTID);
		if (0 < conditionTID)
        {
			lineupLimitData = ChampionshipLineupConditionTBL.GetData(conditionTID);
		}
		UIUtil.SetText(label_LimitToolTip1,
			(null == lineupLimitData) ? Manage.Utility.GetString(951105) : (Manage.Utility.GetStringFormat(951106, Manage.Utility.GetString(lineupLimitData.toolTipID))));      // 제한 없음 / 참가 제한:스쿼드 팀 Value의 평균이..

		//tooltip2. 카드 Value
		lineupLimitData = null;
		conditionTID = 0;
		if (null != roomInfo.limits)
			roomInfo.limits.TryGetValue(Championship.Limit.Type.Roster_CardOvr, out conditionTID);
		if (0 < conditionTID)
		{
			lineupLimitData = ChampionshipLineupConditionTBL.GetData(conditionTID);
		}
		UIUtil.SetText(label_LimitToolTip2,
			(null == lineupLimitData) ? Manage.Utility.GetString(951105) : (Manage.Utility.GetStringFormat(951107, Manage.Utility.GetString(lineupLimitData.toolTipID))));      // 제한 없음 / 참가 제한:스쿼드에 ~ 이상 명이 들어있으면

		//tooltip3. 카드 갯수
		lineupLimitData = null;
		conditionTID = 0;
		if (null != roomInfo.limits)
			roomInfo.limits.TryGetValue(Championship.Limit.Type.Roster_CardKind, out conditionTID);
		if (0 < conditionTID)
		{
			lineupLimitData = ChampionshipLineupConditionTBL.GetData(conditionTID);
		}
		UIUtil.SetText(label_LimitToolTip3,
			(null == lineupLimitData) ? Manage.Utility.GetString(951105) : (Manage.Utility.GetStringFormat(951108, Manage.Utility.GetString(lineupLimitData.toolTipID))));      // 제한 없음 / 참가 제한:스쿼드에 ~ 이상 명이 들어있으면

		UIUtil.SetActive(go_LimitToolTip1, false);
		UIUtil.SetActive(go_LimitToolTip2, false);
		UIUtil.SetActive(go_LimitToolTip3, false);
	}
	#endregion [Set Info]

	#region [Notation Tooltip]
	/// <summary>
	/// Indices 0 to 2 map to tooltips 1 to 3, and other values do nothing. The resize runs on hide
	/// as well as on show.
	/// </summary>
	private void ActiveLimitToolTip(int index, bool bActive)
	{
		if (index == 0)
		{
			UIUtil.SetActive(go_LimitToolTip1, bActive);
			ResizeLimitToolTip(ref go_LimitToolTip1, label_LimitToolTip1);
		}
		else if (index == 1)
		{
			UIUtil.SetActive(go_LimitToolTip2, bActive);
			ResizeLimitToolTip(ref go_LimitToolTip2, label_LimitToolTip2);
		}
		else if (index == 2)
		{
			UIUtil.SetActive(go_LimitToolTip3, bActive);
			ResizeLimitToolTip(ref go_LimitToolTip3, label_LimitToolTip3);
		}
	}

	/// <summary>
	/// The label is laid out first so its sizeDelta reflects the current text, and the box is then
	/// set 40 larger on each axis: a 200 by 30 label gives a 240 by 70 box. With a null label the
	/// box keeps its size but is still rebuilt.
	/// </summary>
	void ResizeLimitToolTip(ref GameObject go, UILabel text)
	{
		if (null != text)
		{
			LayoutRebuilder.ForceRebuildLayoutImmediate(text.rectTransform);
			Vector2 size = text.rectTransform.sizeDelta;
			size.x += 40;
			size.y += 40;
			(go.transform as RectTransform).sizeDelta = size;
		}

		LayoutRebuilder.ForceRebuildLayoutImmediate(go.transform as RectTransform);
	}

	/// <summary>
	/// One public show and hide handler per tooltip, each forwarding a fixed index.
	/// </summary>
	public void ShowLimitToolTip01()
	{
		ActiveLimitToolTip(0, true);
	}
	public void ShowLimitToolTip02()
	{
		ActiveLimitToolTip(1, true);
	}

	public void ShowLimitToolTip03()
	{
		ActiveLimitToolTip(2, true);
	}

	public void HideLimitToolTip01()
	{
		ActiveLimitToolTip(0, false);
	}

	public void HideLimitToolTip02()
	{
		ActiveLimitToolTip(1, false);
	}

	public void HideLimitToolTip03()
	{
		ActiveLimitToolTip(2, false);
	}
	#endregion [Notation Tooltip]
}
