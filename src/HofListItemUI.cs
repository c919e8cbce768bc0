/*
 * Fills one list row that shows a ranked record entry and forwards taps on its detail button.
 * Apply keeps the given SetInfo and restarts the row animation. It then writes the labels, emblem
 * and background, and switches between the valid and empty groups depending on whether the record
 * is positive. OnClickDetail later reads the same stored SetInfo, so it only acts after Apply has
 * run with a callback set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;
using Manage;
using Manage.Emblem;

public class HofListItemUI : UIBase
{
    #region inner
    /// <summary>
    /// Caller-filled row data that Apply renders. accountID and onPopupDetail are used only when
    /// the detail button is clicked.
    /// </summary>
    public class SetInfo
    {
        public string title;                                // 제목
        public string subTitle;                             // 서브타이틀
        public string accountLevelString;                   // 유저레벨(번호 포함되어 있음)
        public string accountName;                          // 유저명
        public int accountID;                               // UserID
        public int record;                                  // 특정 시각 기준으로 카운트
        public int myRecord;                                // 나의 최고 기록
        public int emblemTID;                               // 장착 중인 엠블럼 TID
        public int subCategoryID;                           // 세부 분류 ID
        public Sprite innerBg;                              // 이미지
        public Action<int> onPopupDetail;                   // 팝업 확인용 델리게이트
    }
    #endregion // inner

    #region SerializeField
    [SerializeField]
    private UILabel text_AccountName;                       // 유저명
    [SerializeField]
    private UILabel text_UserLevel;                         // 유저 레벨
    [SerializeField]
    private UILabel text_title;                             // 제목
    [SerializeField]
    private UILabel text_subTitle;                          // 서브타이틀
    [SerializeField]
    private UILabel text_record;                            // 기록
    [SerializeField]
    private UILabel text_myRecord;                          // 나의 기록
    [SerializeField]
    private Image image_Emblem;                             // 엠블럼 이미지
    [SerializeField]
    private Image image_InnerBg;                            // 인너 BG
    [SerializeField]
    private Image image_DetailButton;                       // 상세보기 버튼
    [SerializeField]                                        
    private GameObject group_Valid;                         // 유효한 정보
    [SerializeField]                                        
    private GameObject group_Empty;                         // 리스트 엠티 그룹
    [SerializeField]                                        
    private UILabel text_EmptyDesc;                         // 리스트 엠티 설명
    [SerializeField]
    private Animation animation;
    #endregion // SerializeField

    #region private value
    /// <summary>
    /// Last SetInfo passed to Apply. It stays null until then, which OnClickDetail checks for.
    /// </summary>
    private SetInfo setInfo = null;                         // 셋팅 정보
    #endregion

    #region public method
    /// <summary>
    /// setInfo must not be null, because its fields are read without a check.
    /// </summary>
    public void Apply(SetInfo setInfo)
    {
        this.setInfo = setInfo;

        if(null != animation)
        {
            // Stopping before playing restarts the clip from the start even when it is mid-play,
            // so every reapply replays it.
            animation.Stop();
            animation.Play();
        }

        UIUtil.SetText(text_title, setInfo.title);
        UIUtil.SetText(text_subTitle, setInfo.subTitle);
        // The valid group and the empty group at the next steps are complementary. A record of 5
        // shows the valid group, while 0 or a negative record shows the empty group. The record
        // labels are still written either way.
        UIUtil.SetActive(group_Valid, setInfo.record > 0);
        UIUtil.SetText(text_record, Manage.Utility.GetStringFormat(990981, setInfo.record));
        UIUtil.SetText(text_myRecord, Manage.Utility.GetStringFormat(990981, setInfo.myRecord));
        UIUtil.SetText(text_UserLevel, setInfo.accountLevelString); 
        UIUtil.SetText(text_AccountName, setInfo.accountName); 
        UIUtil.SetImage(image_Emblem, Manage.Emblem.Utility.GetUserEmblem(setInfo.emblemTID));
        UIUtil.SetActive(group_Empty, setInfo.record <= 0);
        UIUtil.SetText(text_EmptyDesc, 990987);

        if(null != image_InnerBg)
        {
            // A null innerBg clears the sprite rather than keeping the previous one.
            image_InnerBg.sprite = setInfo.innerBg;
        }

        SetDetailButton(setInfo.subCategoryID);           
    }

    public void SetDetailButton(int subCategory)
    {
        // The button shows only for the HERO_DP and HERO_POWER categories and is hidden for every
        // other ID.
        UIUtil.SetActive(image_DetailButton, subCategory == (int)COUNTING_CATEGORY.HERO_DP || subCategory == (int)COUNTING_CATEGORY.HERO_POWER);
    }

    public void OnClickDetail()
    {
        // A click before Apply, or with no callback, does nothing.
        if(null != setInfo
            && null != setInfo.onPopupDetail)
        {
            setInfo.onPopupDetail(setInfo.accountID);
        }
    }
    #endregion
}
