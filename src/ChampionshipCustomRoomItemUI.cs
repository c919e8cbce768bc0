/*
 * Shows one championship custom room as a list entry. Apply keeps the given RoomInfo in a field
 * and fills the labels from it. Update then redraws only the start-time line every frame, so its
 * remaining-time text stays current. Each Set method reads that shared field and returns early
 * while it is null, so nothing is drawn until Apply has been given a room.
 */
using Championship; using Manage; using System; using System.Collections; using System.Collections.Generic; using System.IO; using System.Text; using TMPro; using UnityEngine; using UnityEngine.UI;
using UnityEngine.UI;
using UnityEngine;

public class ChampionshipCustomRoomItemUI : UIBase
{
    [SerializeField]
    private Text text_State;                // 状態文言
    [SerializeField]
    private Text text_PlayType;             // 戦い方
    [SerializeField]
    private Text text_UseDeck;              // 利用環境
    [SerializeField]
    private Image[] image_UseDecks;         // 利用環境 3つ並んでいるデータ
    [SerializeField]
    private Text text_Inning;               // イニング回数
    [SerializeField]
    private Text text_RoomNo;               // 部屋ID
    [SerializeField]
    private Text text_Title;                // タイトル
    [SerializeField]
    private Text text_UserCount;            // 入室人数
    [SerializeField]
    private Text text_StartTime;            // 開始予定時刻
    [SerializeField]
    private Text text_TotalRound;           // 総戦数
    [SerializeField]
    private Text text_roundOf;              // ラウンド
    [SerializeField]
    private GameObject go_SecretIcon;       // シークレットアイコン   

    /// <summary>
    /// Set only by Apply and read by every Set method, including the per-frame refresh; null means
    /// there is no room to draw.
    /// </summary>
    protected RoomInfo roomInfo;



    //==============================================================
    // 初期化処理
    //==============================================================
    public override void Init()
    {
        base.Init();
    }


    //==============================================================
    // Updateチェック
    //==============================================================
    public void Update()
    {
        // Runs every frame, so the countdown text ages without waiting for another Apply call.
        SetStartTime();
    }


    //==============================================================
    // ルーム情報を適用
    //==============================================================
    public void Apply(RoomInfo roomInfo)
    {
        // Stored before the null check, so Apply(null) stops the per-frame refresh but leaves the
        // labels from the previous room on screen.
        this.roomInfo = roomInfo;

        if (roomInfo == null)
        {
            return;
        }

        // ルームID
        UIUtil.SetText(text_RoomNo, 950018, roomInfo.roomID);

        // ルーム名
        UIUtil.SetText(text_Title, roomInfo.roomName);

        // 入室人数
        UIUtil.SetText(text_UserCount, "{0}/{1}", roomInfo.memberCount, roomInfo.maxMemberCount);

        // シークレット
        UIUtil.SetActive(go_SecretIcon, roomInfo.isSecret);

        // 総戦数
        UIUtil.SetText(text_TotalRound, roomInfo.totalRoundNo.ToString());

        // ラウンド
        UIUtil.SetText(text_roundOf, 950042, Championship.Utility.GetRoundof(1, roomInfo.totalRoundNo));


        // 状態
        SetState();

        // 決闘タイプ
        SetPlayType();

        // イニング情報
        SetInning();

        // 開始予定時間
        SetStartTime();

        // 利用環境
        SetUseDeck();
    }


    //==============================================================
    // 状態文言設定
    //==============================================================
    private void SetState()
    {
        // The room data and the state label must both exist; if either is missing the label is
        // left as it was.
        if (roomInfo == null || null == text_State) return;

        switch (roomInfo.roomState)
        {
        case RoomState.Recruit:     // 募集
            UIUtil.SetText(text_State, 950005);     // 募集中
            break;
        case RoomState.StartWait:     // 決闘開始待ち
            UIUtil.SetText(text_State, 950111);     // 待機中
            break;
        // These four states all show the same in-battle wording, so a new in-progress state must
        // be added here to get that text.
        case RoomState.PlayReady:   // 決闘準備完了
        case RoomState.PlaySingle:  // 単戦実行中
        case RoomState.PlayBlock:   // 対戦中
        case RoomState.Reward:      // 決闘終了＆決着ボーナス
            UIUtil.SetText(text_State, 950006);     // 決闘中
            break;
        default:
            // Any other state writes a single space, which blanks the label but still replaces the
            // previous room's text.
            UIUtil.SetText(text_State, " ");
            break;
        }
    }
    //==============================================================
    // 決闘タイプ
    //==============================================================
    private void SetPlayType()
    {
        if (roomInfo == null || null == text_PlayType) return;
    }
    //==============================================================
    // イニング設定
    //==============================================================
    private void SetInning()
    {
        if (roomInfo == null || null == text_Inning) return;

        // The inning label gets its text through the string ID held in the room's inning data, not
        // through the text itself.
        UIUtil.SetText(text_Inning, roomInfo.inningData.inningStringID);
    }
    //==============================================================
    // 開始時刻
    //==============================================================
    private void SetStartTime()
    {
        // Because Update calls this every frame, returning here keeps an unapplied item idle.
        if (roomInfo == null) return;    

        ExpireTimer dateTime = roomInfo.remainTimer;
        // One timer drives both branches: its expire time gives the clock time, and the same timer
        // gives the remaining-time string.
        DateTime date = dateTime.expireTime;

        // 対戦中以外は開始予定時刻
        if (!roomInfo.isPlaying)
        {
            // Before play starts, the hour and minute of the expire time plus the remaining time
            // fill format 950082, so an expire time of 18:30 shows 18 and 30.
            UIUtil.SetText(text_StartTime, 950082, date.Hour, date.Minute, Manage.Utility.ToExpireTimerString(dateTime));
        }
        // 対戦中なら決戦中
        else
        {
            int roundNo = roomInfo.roundNo;                                 // 戦数
            int roundOf = roomInfo.roundOf;                                 // ラウンド
            int totalRoundOf = Championship.Utility.GetRoundof(roundNo + 1, roomInfo.totalRoundNo);

            // During play the label switches to format 950083 and shows the round name from
            // roomInfo.roundOf beside the remaining time.
            UIUtil.SetText(text_StartTime, 950083, Championship.Utility.GetChampionshipRoundOfName(roundOf), Manage.Utility.ToExpireTimerString(dateTime));
        }
    }


    //==============================================================
    // 利用環境の設定
    //==============================================================
    private void SetUseDeck()
    {
        if (roomInfo == null) return;

        // The usage label gets its text through the string ID stored in the room's roster data.
        UIUtil.SetText(text_UseDeck, roomInfo.rosterData.nameStringID);
    }

}
