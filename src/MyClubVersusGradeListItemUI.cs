using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;
using Unit;

/// <summary>
/// 구단 대항전 등급 아이템
/// </summary>
public class MyClubVersusGradeListItemUI : UIBase
{
    /// <summary>
    /// 배경 컬러
    /// </summary>
    [SerializeField] ColorSetter colorSetter_Bg = null;
    /// <summary>
    /// 등급 이미지
    /// </summary>
    [SerializeField] Image image_Grade = null;
    /// <summary>
    /// 등급 명
    /// </summary>
    [SerializeField] Text text_Rank = null;
    /// <summary>
    /// 등급 설명
    /// </summary>
    [SerializeField] Text text_Desc = null;
    /// <summary>
    /// 아이템1
    /// </summary>
    [SerializeField] UnitItemUI uiReward = null;

    /// <summary>
    /// 초기화
    /// </summary>
    public override void Init()
    {
        base.Init();
    }

    /// <summary>
    /// 표시
    /// </summary>
    public void Apply_Grade(int idx, MyClubVersusGradePointData gradeData, MyClubVersusWeeklyResultGradeData data)
    {
        // Without weekly result data the whole row is hidden, even if gradeData is present.
        if (null == data)
        {
            SetActive(false);
            return;
        }
        else
        {
            SetColor(idx);
            SetGradeText(gradeData);
            SetGradeIcon(gradeData);
            SetGradeReward(data);
        }
    }

    /// <summary>
    /// 등급 이미지 표시
    /// </summary>
    private void SetGradeIcon(MyClubVersusGradePointData data)
    {
        UIUtil.SetActive(image_Grade, true);
        UIUtil.SetImage(image_Grade, MyClub.Utility.GetMyClubAtlas(), data.icon, false);
    }

    /// <summary>
    /// 보상 보상 안내 표시
    /// </summary>
    /// <param name="data"></param>
    private void SetGradeReward(MyClubVersusWeeklyResultGradeData data)
    {
      // 보상
      if (null == data.item || 0 == data.item.itemTID)
      {
        UIUtil.SetActive(uiReward, false);
      }
      else
      {
          uiReward.Apply(data.item.itemTID, data.item.itemCount, UnitItemUI.NameType.NAMELINEXCOUNT);
      }
    }

    /// <summary>
    /// 등급 텍스트 표시
    /// </summary>
    private void SetGradeText(MyClubVersusGradePointData data)
    {
        UIUtil.SetText(text_Rank, data.name);
        // The grade's point range fills string 930294, for example minPoint 100 and maxPoint 199.
        UIUtil.SetText(text_Desc, Manage.Utility.GetStringFormat(930294, data.minPoint, data.maxPoint));
    }

    /// <summary>
    /// 배경 색상 표시
    /// </summary>
    /// <param name="idx"></param>
    private void SetColor(int idx)
    {
        // Even rows use Custom0 and odd rows use Custom1, so rows 0, 2, 4 share one background and
        // rows 1, 3, 5 share the other.
        if (0 == idx % 2)
        {
            colorSetter_Bg.SetColor(ColorSetter.State.Custom0);
        }
        else
        {
            colorSetter_Bg.SetColor(ColorSetter.State.Custom1);
        }
    }
}
