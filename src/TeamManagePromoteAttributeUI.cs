/*
 * Wraps a PlayerDetailMentoringUI and forwards Init, Clear, Apply and point refresh to it, doing
 * nothing if it is unassigned. The inner view's slot level-up click is relayed outward through the
 * public onClickSkillLevelUp callback.
 */
using UnityEngine;

public class TeamManagePromoteAttributeUI : UIBase
{
    [SerializeField]
    private PlayerDetailMentoringUI     uiAttribute;

    //------------------------------------------------------------------------------
    // 사용자 콜백
    //------------------------------------------------------------------------------
    /// <summary>
    /// 슬롯 레벨업 클릭시
    /// </summary>
    public System.Action<int>           onClickSkillLevelUp;
    
    public override void Init()
    {
        base.Init();

        if (null != uiAttribute)
        {
            uiAttribute.Init();
            // The relay is hooked only in Init, so clicks made before Init are not passed on.
            uiAttribute.onClickSkillLevelUp = OnClickSkillLevelUp;
        }
    }

    public override void Clear()
    {
        if (null != uiAttribute)
        {
            uiAttribute.Clear();
        }

        // The child view is cleared before the base class.
        base.Clear();
    }

    public void Apply(PlayerBase pBase)
    {
        if (null != uiAttribute)
        {
            uiAttribute.Apply(pBase, true);
        }
    }

    public void Refresh_Point()
    {
        if (null != uiAttribute)
        {
            uiAttribute.RefreshSP(true);
        }
    }

    //------------------------------------------------------------------------------
    // 유저 이벤트 처리부
    //------------------------------------------------------------------------------
    private void OnClickSkillLevelUp(int slotIdx)
    {
        // With no subscriber, the click is dropped.
        onClickSkillLevelUp?.Invoke(slotIdx);
    }
}
