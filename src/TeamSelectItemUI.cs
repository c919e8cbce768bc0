/*
 * Shows one team emblem in a team-selection list and switches it between its selected and
 * unselected looks. Apply stores the team and page index, clears the tween flag, and loads the
 * emblem sprite for the requested size from that size's atlas into both the mark and mask images.
 * The caller then calls Set with the item's distance from the center slot. Distance 0 counts as
 * selected, which drives the tweener and swaps which object groups are active. OnClickItem reports
 * the stored index through onClickItem.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;
using Unit;
using TeamSelect;

/// <summary>
/// 팀 선택 팀 아이템 뷰
/// 팀 마크와 관련 데이터
/// </summary>
public class TeamSelectItemUI : UIBase
{
    /// <summary>
    /// 팀 마크 트윈
    /// </summary>
    [SerializeField] private RectTransform  rtTweenTarget;
    [SerializeField] private UnitTweener    unitTween;

    /// <summary>
    /// 팀 마크
    /// </summary>
    [SerializeField] private Image imgTeamMark;
    
    /// <summary>
    /// 팀 마크 마스크
    /// </summary>
    [SerializeField] private Image imgTeamMarkMask;

    /// <summary>
    /// 레이어 
    /// </summary>
    [SerializeField] private Canvas canvas;
    
    /// <summary>
    /// 선택시 활성 되는 오브젝트
    /// </summary>
    [SerializeField] private GameObject[] selectedObjs;

    /// <summary>
    /// 선택시 비활성화 오브젝트
    /// </summary>
    [SerializeField] private GameObject[] noneSelectObjs;

    //==================================================================================================================
    /// <summary>
    /// PROPERTIES
    /// </summary>
    public int          index       { get; private set; }
	public TeamBase     teamData    { get; private set; }

    /// <summary>
    /// False until the first Set after Apply, which calls the tweener's Set; later Set calls use
    /// Play instead.
    /// </summary>
    private bool mInitTween;
    public System.Action<int> onClickItem;

    //==================================================================================================================
	#region PUBLIC

    /// <summary>
    /// sizeType 타입 리소스 표시
    /// </summary>
	public void Apply(TeamBase teamData, int pageNo, SizeType sizeType = SizeType._340)
    {
        this.teamData   = teamData;
        // The page number becomes the item's index, which OnClickItem later passes to onClickItem.
        index           = pageNo;

        // Cleared on every Apply, so a reused item treats its next Set as the first one for its
        // new team.
        mInitTween = false;
        
        var teamListData = TeamListTBL.GetData(teamData.teamTID);
        // With no list row, both images keep whatever sprites they had, although teamData and
        // index are already updated.
        if (teamListData == null)
        {
            return;
        }

        var atlas   = GetAtlas(sizeType);
        // GetTheme looks the team up in TeamResourceTBL by teamTID and returns the sprite name for
        // this size, e.g. emblem_340 for the default SizeType._340.
        var theme   = GetTheme(teamData.teamTID, sizeType);
        
        if (imgTeamMark != null)
        {
            UIUtil.SetImageWithAtlas(imgTeamMark, atlas, theme);
        }

        if (imgTeamMarkMask != null)
        {
            UIUtil.SetImageWithAtlas(imgTeamMarkMask, atlas, theme);
        }
    }

    public void Set(int distToCenter, int sortingOrder)
    {
        if (canvas != null)
        {
            canvas.sortingOrder = sortingOrder;    
        }

        // Only the centered item counts as selected. For example, distance 2 gives false, so
        // selectedObjs are hidden and noneSelectObjs shown.
        var tweenPlay = distToCenter == 0;
        if (mInitTween == false)
        {
            mInitTween = true;
            if (unitTween != null)
            {
                unitTween.Set(tweenPlay);    
            }
            
            SetSelected(tweenPlay);
        }
        else
        {
            if (unitTween != null)
            {
                unitTween.Play(tweenPlay);    
            }
            
            SetSelected(tweenPlay);
        }
    }

    /// <summary>
    /// 선택 상태 설정
    /// </summary>
    private void SetSelected(bool bSelected)
    {
        // Both arrays are indexed without a null check, so each must be assigned in the inspector;
        // an empty array simply skips its loop.
        for (int i = 0; i < selectedObjs.Length; i++)
        {
            UIUtil.SetActive(selectedObjs[i], bSelected);
        }
        
        for (int i = 0; i < noneSelectObjs.Length; i++)
        {
            UIUtil.SetActive(noneSelectObjs[i], !bSelected);
        }
    }

    #endregion PUBLIC
	//==================================================================================================================
	#region SIZE TYPE

    public enum SizeType
    {
        _64,
        _340,
        _410,
        _430,
        _700,
    }

    #endregion SIZE TYPE
    //==================================================================================================================
    #region PRIVATE

    /// <summary>
    /// 팀 테마
    /// </summary>
    private string GetTheme(int teamListTID, SizeType sizeType)
    {
        var teamTable = TeamResourceTBL.GetData(teamListTID);
        if (teamTable == null)
        {
            // Fallback sprite name when the team has no resource row; the default case below
            // returns the same name.
            return "S_T_001";
        }
        
        switch (sizeType)
        {
            case SizeType._64:
            {
                return teamTable.emblem_64;
            }
            
            case SizeType._340:
            {
                return teamTable.emblem_340;
            }
            
            case SizeType._410:
            {
                return teamTable.emblem_410;
            }
            
            case SizeType._430:
            {
                return teamTable.emblem_430;
            }
            
            case SizeType._700:
            {
                return teamTable.emblem_700;
            }
            
            default:
            {
                return "S_T_001";
            }
        }
    }

    /// <summary>
    /// ResourceAtlas 팀 테마 아틀라스
    /// </summary>
    private SpriteAtlas GetAtlas(SizeType sizeType)
    {
        switch (sizeType)
        {
            case SizeType._64:
            {
                return Manage.Utility.GetAtlasTeamMark64();
            }
            case SizeType._340:
            {
                return Manage.Utility.GetAtlasTeamMark340();
            }
            case SizeType._410:
            {
                return Manage.Utility.GetAtlasTeamMark410();
            }
            case SizeType._430:
            {
                return Manage.Utility.GetAtlasTeamMark430();
            }
            case SizeType._700:
            {
                return Manage.Utility.GetAtlasTeamMark700();
            }
            default:
            {
                // A size without a matching atlas yields null, which is passed on as is to
                // UIUtil.SetImageWithAtlas.
                return null;
            }
        }
    }

    public void OnClickItem()
    {
        // Reports the index set from pageNo in Apply, not the team id.
        if (onClickItem != null)
            onClickItem(this.index);
    }
    #endregion PRIVATE
}
