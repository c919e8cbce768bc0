/*
 * Renders one lineup card for a player, or hides the card when the player is null. Apply stores
 * the SetInfo values the handlers need later, then sets up position, number and team, wires the
 * click and long-press handlers and marks limit and starter state. A long press opens the player
 * detail box, with RefreshCard as its close callback. A plain click goes to onSelectPlayer.
 * SetLimit can run at any time and re-evaluates the invalid overlay against the stored player.
 */
using UnityEngine;
using UnityEngine.UI;

using Unit;

using LineupUI;

public class LineupManageCardUI : BaseLineupCardUI
{
	[Header("Common")]
	[SerializeField] UnitPlayerUI unitPlayer;
	[SerializeField] UnitTeamUI unitTeam;
    [SerializeField] GameObject goStarter;
    [SerializeField] Text txtStarter;

    int teamTID = 0;
	bool isMyPlayer = false;

	public System.Action<PlayerBase> onLongClick = null;

    bool isUseTab = false;

    [Header("Limit Flag")]
	[SerializeField] GameObject goInvalid = null;
	PlayerBase playerBase = null;

	/// <summary>
	/// -1 means no limit. Otherwise the player's value must be strictly greater than the limit.
	/// </summary>
	int limitOVR = -1;
	int limitKind = -1;

	public void Apply(SetInfo setInfo, PlayerBase pb)
	{
		base.Apply(pb, setInfo.isViewMode);

		teamTID = setInfo.teamTID;
        isMyPlayer = setInfo.isMyPlayer;
        isUseTab = setInfo.isDetailBoxTab;
        playerBase = pb;

		// Cleared first so a reused card does not keep the overlay from its previous player;
		// CheckInValid decides it again below.
		UIUtil.SetActive(goInvalid, false);

		// A null player returns early, before CheckInValid and ApplyStarter, both of which
		// dereference playerBase.
		if (null == pb)
		{
			if (null != unitPlayer) { unitPlayer.SetActive(false); }
			if (null != goCardRoot) { goCardRoot.SetActive(false); }
			return;
		}

		if (null != unitPlayer)
		{
			// The number shown is slotIndex + 1 (slot 0 shows 1) for SP pitchers and for batters
			// whose position is not Max; everyone else gets -1.
			unitPlayer.SetActive(true);

			// 포지션

			if (!pb.isPitcher || pb.slotIndex < 5)
			{
				// Batters and pitchers in slots 0–4 use the short overload; pitchers from slot 5
				// on also pass slotIndex and the pitcher flag.
				unitPlayer.SetPlayerLineupPosition(pb.position, !pb.isPitcher);
			} else
			{
				// 포지션이 P이면서 순서가 선발 로테이션 포함 구원에서 세이브 사이인 경우인지?
				unitPlayer.SetPlayerLineupPosition(pb.position, pb.slotIndex, !pb.isPitcher, pb.isPitcher);
			}

			// 등번호 (기본적으로 타자만 표시)
			if ((pb.isPitcher && pb.position == PlayerPosition.SP) || (!pb.isPitcher && pb.position != PlayerPosition.Max))
				unitPlayer.SetPlayerLineupBattingNo(pb.slotIndex + 1);
			else
				unitPlayer.SetPlayerLineupBattingNo(-1);
		}

		// TEAM
		if (null != unitTeam && 0 < teamTID)
		{
			unitTeam.Apply(teamTID);
		}

		SetNormalCard();

		normalCardUI.onClickCard.Set(OnClickEvent);
		normalCardUI.onLongPress.Set(OnLongPressEvent);

		RefreshCard();

		// Uses whatever limits SetLimit stored earlier, since they persist across Apply calls.
		CheckInValid();

        ApplyStarter(setInfo.starterPitcher);
    }

	public void SetSelect(bool bValue)
	{
		isSelected = bValue;
		UIUtil.SetActive(goMainSelect, bValue);
	}

    private void ApplyStarter(int starterNo)
    {
        // Starter mark only for a pitcher whose slot equals starterNo, e.g. starterNo 2 with
        // slotIndex 2; the default of -1 hides it.
        UIUtil.SetActive(goStarter, playerBase.isPitcher && -1 < starterNo && playerBase.slotIndex == starterNo);
        UIUtil.SetText(txtStarter, 990128);
    }

    private void OnLongPressEvent(PlayerBase playerBase)
	{
		if (null == playerBase) { return; }

		var info = PlayerDetailBoxUI.setInfo;
        info.isMyPlayer = isMyPlayer;
        info.isUseTab = isUseTab;

        info.pBase = playerBase;
        info.teamTID = teamTID;
        info.currType = PlayerDetailBoxUI.UIType.Stat;
        // The card redraws when the detail box closes, picking up any changes made there.
        info.onClose = RefreshCard;

        PlayerDetailBoxUI.Open(info);

        if (null != onLongClick) { onLongClick(playerBase); }
	}

	private void OnClickEvent(PlayerBase playerBase)
	{
		if (null == playerBase) { return; }
		// A press that lpTrigger reports as long is not also treated as a selection.
		if (null != lpTrigger && lpTrigger.isLongPress) { return; }
		if (null != onSelectPlayer) { onSelectPlayer(playerBase); }
	}

	public void SetLimit(int ovr, int kind)
	{
		limitOVR = ovr;
		limitKind = kind;

		CheckInValid();
	}

	public void CheckInValid()
	{
        // Example: limitOVR 80 with overall 80 is invalid, but overall 81 passes; the kind check
        // works the same way.
        bool ovrValid = (limitOVR < playerBase.overall || -1 == limitOVR);
		bool kindValid = (limitKind < playerBase.cardKindTID || -1 == limitKind);
		UIUtil.SetActive(goInvalid, !(ovrValid && kindValid));
	}
}
