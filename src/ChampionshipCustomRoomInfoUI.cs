/*
 * Shows a championship room's header: number, name, deck, inning, round count, password, and a
 * state label with a countdown. Apply stores the room and calls Refresh, which writes the fixed
 * fields once. Update then rewrites the state and timer every frame while a room is set. Neither
 * path rebuilds layout directly; both raise isRebuild, and LateUpdate clears it and forces an
 * immediate rebuild of every rt_Rebuilds entry at most once per frame, after all text for that
 * frame has changed.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Lorrotix.UI;

public class ChampionshipCustomRoomInfoUI : UIBase
{
    #region Default

    [SerializeField]
    UILabel             label_RoomNo;
    [SerializeField]
    UILabel             label_RoomName;
    [SerializeField]
    UILabel             label_UseDeck;
    [SerializeField]
    UILabel             label_Inning;
    [SerializeField]
    UILabel             label_Round;
    [SerializeField]
    UILabel             label_Password;
    [SerializeField]
    UISprite            sprite_SecretIcon;
    [SerializeField]
    UILabel             label_RoomState;
    [SerializeField]
    UILabel             label_RoomTimer;
    [SerializeField]
    RectTransform[]     rt_Rebuilds;
    /// <summary>
    /// When true, a secret room shows its actual password; when false, it shows a fixed string that
    /// hides it.
    /// </summary>
    [SerializeField]
    bool                isShowPassword;

    #endregion Default

    #region Properties

    Championship.RoomInfo   roomInfo { get; set; }
    /// <summary>
    /// Raised by Refresh and by every Update with a room, and cleared in LateUpdate, so repeated
    /// raises in one frame cost a single rebuild.
    /// </summary>
    bool                    isRebuild { get; set; }

    #endregion Properties

    #region Unity Events

    private void Update()
    {
        // After Apply(null) the per-frame refresh stops and the labels keep their last values.
        if (roomInfo == null)
            return;

        RefreshTimer();
        // Raised every frame, because the countdown text can change width each tick.
        isRebuild = true;
    }

    private void LateUpdate()
    {
        if (isRebuild)
        {
            isRebuild = false;
            Rebuild();
        }
    }

    #endregion Unity Events

    #region Public Ftn.

    public override void  Init()
    {
        base.Init();
    }

    public void Apply (Championship.RoomInfo roomInfo)
    {
        this.roomInfo = roomInfo;
        // Refresh is skipped for a null room because ApplyRoomBase reads roomInfo fields without
        // checking.
        if (roomInfo == null)
            return;

        Refresh();
    }

    public void Refresh ()
    {
        // Callers of Refresh need a non-null room applied first, for the same reason.
        ApplyRoomBase();
        isRebuild = true;
    }

    #region Private Ftn.

    void ApplyRoomBase ()
    {
        UIUtil.SetText(label_RoomNo, 950018, roomInfo.roomID);
        // Official rooms show the name alone. Other types append the member count, for example
        // "Room ( 5/8 )".
        if (roomInfo.champType == Championship.ChampMode.Official)
            UIUtil.SetText(label_RoomName, roomInfo.roomName);
        else
            UIUtil.SetText(label_RoomName, $"{roomInfo.roomName} ( {roomInfo.memberCount}/{roomInfo.maxMemberCount} )");
        UIUtil.SetText(label_UseDeck, roomInfo.rosterData.nameStringID);
        UIUtil.SetText(label_Inning, roomInfo.inningData.inningStringID);
        UIUtil.SetText(label_Round, 950054, Championship.Utility.GetRoundof(1, roomInfo.totalRoundNo));

        // In both modes the secret icon follows isSecret. A public room always shows string
        // 950602; only the password text of a secret room depends on isShowPassword.
        if (isShowPassword)
        {
            if (roomInfo.isSecret)
            {
                UIUtil.SetActive(sprite_SecretIcon, true);
                // The format "0000" pads to four digits, e.g. 42 shows as "0042".
                UIUtil.SetText(label_Password, roomInfo.password.ToString("0000"));
            }
            else
            {
                UIUtil.SetActive(sprite_SecretIcon, false);
                UIUtil.SetText(label_Password, 950602);
            }
        }
        else
        {
            if (roomInfo.isSecret)
            {
                UIUtil.SetActive(sprite_SecretIcon, true);
                UIUtil.SetText(label_Password, 950603);
            }
            else
            {
                UIUtil.SetActive(sprite_SecretIcon, false);
                UIUtil.SetText(label_Password, 950602);
            }
        }
    }

    void RefreshTimer()
    {
        // Most states show a state string with the remainTimer countdown. TryoutPlay, PlayReady
        // and PlaySingle instead build a new ExpireTimer started with remainSec minus
        // playBlockTerm, e.g. 900 − 300 = 600.
        switch (roomInfo.roomState)
        {
            case Championship.RoomState.Recruit:
                UIUtil.SetText(label_RoomState, 950110);
                UIUtil.SetText(label_RoomTimer, 950130, Manage.Utility.ToExpireTimerString(roomInfo.remainTimer));
                break;
            case Championship.RoomState.StartWait:
                UIUtil.SetText(label_RoomState, 950082);
                UIUtil.SetText(label_RoomTimer, 950130, Manage.Utility.ToExpireTimerString(roomInfo.remainTimer));
                break;

            case Championship.RoomState.TryoutPlay:
                // Because Update runs this every frame, a new timer is created each frame while
                // the room is in this state.
                ExpireTimer timer = new ExpireTimer();
                timer.Active(roomInfo.remainSec - roomInfo.playBlockTerm);

                UIUtil.SetText(label_RoomState, 951013);
                UIUtil.SetText(label_RoomTimer, 950130, Manage.Utility.ToExpireTimerString(timer));
                break;
            case Championship.RoomState.TryoutBlock:
                UIUtil.SetText(label_RoomState, 951022);
                UIUtil.SetText(label_RoomTimer, 950130, Manage.Utility.ToExpireTimerString(roomInfo.remainTimer));
                break;
            case Championship.RoomState.TryoutReward:
                UIUtil.SetText(label_RoomState, 951036);
                UIUtil.SetText(label_RoomTimer, 950130, Manage.Utility.ToExpireTimerString(roomInfo.remainTimer));
                break;
            case Championship.RoomState.PlayReady:
                UIUtil.SetText(label_RoomState, 951038, Championship.Utility.GetChampionshipRoundOfName(roomInfo.roundOf));
                ExpireTimer playTimer = new ExpireTimer();
                playTimer.Active(roomInfo.remainSec - roomInfo.playBlockTerm);
                System.DateTime dateTime = playTimer.expireTime;
                // Template 950131 receives the expiry hour and minute followed by the countdown
                // string.
                UIUtil.SetText(label_RoomTimer, 950131, dateTime.Hour, dateTime.Minute, Manage.Utility.ToExpireTimerString(playTimer));
                break;
            case Championship.RoomState.PlayBlock:
                UIUtil.SetText(label_RoomState, 951076, Championship.Utility.GetChampionshipRoundOfName(roomInfo.roundOf));
                System.DateTime timerDate = roomInfo.remainTimer.expireTime;
                UIUtil.SetText(label_RoomTimer, 950131, timerDate.Hour, timerDate.Minute, Manage.Utility.ToExpireTimerString(roomInfo.remainTimer));
                break;
            case Championship.RoomState.PlaySingle:
                UIUtil.SetText(label_RoomState, 951038, Championship.Utility.GetChampionshipRoundOfName(roomInfo.roundOf));
                ExpireTimer singleTimer = new ExpireTimer();
                singleTimer.Active(roomInfo.remainSec - roomInfo.playBlockTerm);
                System.DateTime singleDate = singleTimer.expireTime;
                UIUtil.SetText(label_RoomTimer, 950131, singleDate.Hour, singleDate.Minute, Manage.Utility.ToExpireTimerString(singleTimer));
                break;
            case Championship.RoomState.Reward:
                UIUtil.SetText(label_RoomState, 951014);
                System.DateTime nextRoundTime = roomInfo.remainTimer.expireTime;
                // Reward shows only the hour and minute at which remainTimer expires, with no
                // countdown.
                UIUtil.SetText(label_RoomTimer, 951062, nextRoundTime.Hour, nextRoundTime.Minute);
                break;
            default:
                // Any other state blanks both labels with a single space.
                UIUtil.SetText(label_RoomState, " ");
                UIUtil.SetText(label_RoomTimer, " ");
                break;
        }
    }

    void Rebuild ()
    {
        // A null array means there is nothing to rebuild.
        if (rt_Rebuilds == null)
            return;

        foreach (var rt in rt_Rebuilds)
            LayoutRebuilder.ForceRebuildLayoutImmediate(rt);
    }

    #endregion Private Ftn.

    #endregion Public Ftn.
}
