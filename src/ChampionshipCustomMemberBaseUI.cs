/*
 * Binds one championship member's data onto a row widget. Apply stores the user, pushes emblem,
 * name, level and the self and manager markers through the individual setters, then marks the
 * layout grid for rebuild. Each setter returns quietly when its serialized reference is
 * unassigned, so a prefab may leave parts out. The stored user is read later by OnClickDetail,
 * which forwards its account ID and division to whatever handler the owner put in onDetailUser.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;

public class ChampionshipCustomMemberBaseUI : UIBase
{
    #region Default

    [SerializeField]
    UISprite            image_UserEmblem;       // 엠블럼 이미지
    [SerializeField]
    UILabel             text_UserLevel;         // 유저 레벨
    [SerializeField]
    UILabel             text_UserName;          // 유저 이름
    [SerializeField]
    RectTransform       rt_LayoutGrid;          // 레이아웃 그리드
    [SerializeField]
    GameObject          go_IsUser;              // 본인 여부
    [SerializeField]
    GameObject          go_IsManager;           // 관리자 여부

    #endregion Default

    #region Properties

    /// <summary>
    /// 유저 정보 갱신시 이벤트
    /// </summary>
    public Action<int, int>     onDetailUser { get; set; }

    /// <summary>
    /// Set by every Apply call, including a null one; subclasses read it to tell whether the row
    /// holds a member.
    /// </summary>
    protected Championship.User   user { get; private set; }

    #endregion Properties

    #region Public Ftn.

    /// <summary>
    /// 적용시키기
    /// </summary>
    /// <param name="user"> 데이터 </param>
    public void Apply (Championship.User user)
    {
        // Stored before the null check, so Apply(null) clears the previous member and
        // OnClickDetail stops firing, while the widgets keep their old content.
        this.user = user;
        if (user == null)
            return;

        SetUserEmblem(user.emblemTID);
        SetUserName(user.accountName);
        SetUserLevel(user.accountLV);
        SetIsUser(user.isUser);
        SetIsManager(user.isManager);

        // Marks the grid for the next layout pass rather than rebuilding now, so the pass sees all
        // five setters' changes at once.
        LayoutRebuilder.MarkLayoutForRebuild(rt_LayoutGrid);
    }

    #region Set

    /// <summary>
    /// 유저 엠블럼 정보 설정
    /// </summary>
    public void SetUserEmblem (int emblemTID, bool isNativeSize = false)
    {
        if (null == image_UserEmblem)
            return;

        UIUtil.SetImage(image_UserEmblem, Manage.Emblem.Utility.GetUserEmblem(emblemTID), isNativeSize);
    }

    /// <summary>
    /// 유저 이름 정보 설정
    /// </summary>
    public void SetUserName (string userName)
    {
        if (null == text_UserName)
            return;

        UIUtil.SetText(text_UserName, userName);
    }

    /// <summary>
    /// 유저 레벨 정보 설정
    /// </summary>
    public void SetUserLevel (int level, bool isViewName = true)
    {
        if (null == text_UserLevel)
            return;

        // With isViewName true the level goes through string template 950060; otherwise it is the
        // bare number, e.g. 12 becomes "12".
        string userLevel = null;
        if (isViewName)
            userLevel = Manage.Utility.GetStringFormat(950060, level);
        else
            userLevel = level.ToString();
        UIUtil.SetText(text_UserLevel, userLevel);
    }

    /// <summary>
    /// 본인일 경우 표시
    /// </summary>
    public void SetIsUser(bool isUser)
    {
        if (null == go_IsUser)
            return;

        UIUtil.SetActive(go_IsUser, isUser);
    }

    /// <summary>
    /// 관리자일 경우 표시
    /// </summary>
    public void SetIsManager(bool isManager)
    {
        if (null == go_IsManager)
            return;

        UIUtil.SetActive(go_IsManager, isManager);
    }

    #endregion Set

    #region Event

    public void OnClickDetail()
    {
        // Does nothing before an Apply with a non-null user, or while no handler is attached.
        if (user == null || onDetailUser == null)
            return;

        onDetailUser(user.accountID, user.accountDivision);
    }

    public void OnClickSound()
    {
        // Only plays the Ok sound; it is kept apart from OnClickDetail so a button can wire one or
        // both.
        AppSound.PlayUISound(UIEffectSound.Ok);
    }

    #endregion Event

    #endregion Public Ftn.
}
