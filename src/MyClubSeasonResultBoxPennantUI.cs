using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 시즌 매치 페넌트 레이스 결과 창
/// </summary>
public class MyClubSeasonResultBoxPennantUI : UIBase
{
    #region PROPERTY
    /// <summary>
    /// 결과 창을 닫는 함수
    /// </summary>
    public System.Action            onNext { get; set; }
    #endregion
    #region FUNCTION
    /// <summary>
    /// 초기화 한다
    /// </summary>
    public override void Init()
    {
        base.Init();
    }
    public override void Clear()
    {
        base.Clear();
    }
    /// <summary>
    /// The body is empty; the parent box still calls this before it shows the pennant view.
    /// </summary>
    public void Apply()
    {

    }
    /// <summary>
    /// onNext is assigned by the parent result box, and it stays silent if no handler is set.
    /// </summary>
    public void OnClickNext()
    {
        if (null != this.onNext)
        {
            this.onNext();
        }
    }
    #endregion
}
