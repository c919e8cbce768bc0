using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 튜토리얼 관련 데이터
/// 그룹 단위로 튜토리얼 데이터를 저장
/// 하나의 그룹 안의 내용이 마무리되어야 다음으로 넘어 갈 수 있다.
/// (블럭을 우선 교체 - 그룹1, 천사 블럭 강조 - 그룹2, 천사 블럭 설명, 하트 던지기 하우스 진행 - 그룹3)
/// (블럭을 우선 교체 - 그룹1, 랭크 보상 하트 강조 - 그룹2, 주사위로 총 알 습득 - 그룹3, 총알 획득 전투 설명 - 그룹4)
/// </summary>
public class MatchTutorial
{
    /// <summary>
    /// Steps of one group, in order; group is read from the first entry, so all entries are
    /// expected to share it.
    /// </summary>
    public List<MatchTutorialData> lst { get; private set; }

    /// <summary>
    /// 튜토리얼 데이터 목록
    /// </summary>
    /// <param name="lst"></param>
    public MatchTutorial(List<MatchTutorialData> lst)
    {
        this.lst = lst;

        // Read once here; SetClear and Next do not update isClear, so it reflects only the stored
        // state at construction.
        isClear = GetClear(group);
    }

    public string regFormat { get { return "TUTORIALSTATE_{0}"; } }

    public int currentOrder = 0;

    /// <summary>
    /// 완료하지 않은 튜토리얼 그룹 번호
    /// </summary>
    public int group { get { return lst == null || lst.Count <= 0 ? -1 : lst[0].group; } }
    public int maxOrder { get { return lst == null ? 0 : lst.Count; } }

    public MatchTutorialData current
    {
        get
        {
            // currentOrder is 1-based: 0 means not started and yields null, and order 3 maps to
            // lst[2].
            if (lst == null || currentOrder <= 0 || lst.Count < currentOrder)
                return null;

            return lst[(currentOrder - 1)];
        }
    }

    public bool isClear { get; private set; }


    public void Destroy()
    {
        lst = null;
    }

    /// <summary>
    /// 그룹 완료 유무 설정
    /// </summary>
    public void SetClear(int group, bool isClear)
    {
        string reg = string.Format(regFormat, group);
        int val = isClear == false ? 0 : 1;
        // Stored as 1 or 0 under e.g. TUTORIALSTATE_2; a missing key counts as not cleared.
        PlayerPrefs.SetInt(reg, val);
    }

    /// <summary>
    /// 그룹 완료 여부
    /// </summary>
    /// <param name="group"></param>
    /// <returns></returns>
    public bool GetClear(int group)
    {
        string reg = string.Format(regFormat, group);

        if (PlayerPrefs.HasKey(reg) == true)
            return PlayerPrefs.GetInt(reg) == 0 ? false : true;

        return false;
    }

    /// <summary>
    /// 튜토리얼 순서값 변경
    /// </summary>
    /// <param name="order"></param>
    /// <returns></returns>
    public bool SetOrder(int order)
    {
        if (0 < order && order <= maxOrder)
        {
            currentOrder = order;
            return true;
        }

        return false;
    }

    /// <summary>
    /// 튜토리얼 다음 순서로 이동
    /// </summary>
    /// <returns></returns>
    public bool Next()
    {
        //마무리가 아닌 경우 순서 진행
        if (currentOrder < maxOrder)
        {
            // Returns true while steps remain; at the last step it marks the group cleared and
            // returns false, again on every later call.
            currentOrder++;
            return true;
        }
        else
        {
            //해당 튜토리얼 그룹 완료로 저장
            SetClear(group, true);
        }

        return false;
    }
}
