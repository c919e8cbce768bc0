/*
 * Displays one expected-outcome row, either a card kind or a card class, with its probability, and
 * passes the stored TID to onSelectItem when clicked. Each Apply method looks the TID up in its
 * table and resets the row to unselected. If the entry is missing, it returns early and leaves the
 * TID and labels from the earlier call.
 */
using UnityEngine;
using UnityEngine.UI;

using Lorrotix.UI;
using Manage;


public class MyClubRecruitTradeExpectItemUI : UIBase
{
	#region 변수
	[SerializeField] private UISprite					image_Select	= null;
	[SerializeField] private UISprite					image_Light		= null;
	[SerializeField] private UILabel					text_Name		= null;
	[SerializeField] private UILabel					text_Prob		= null;
	#endregion


	public int TID { get; private set; }
	public System.Action<int> onSelectItem { get; set; }



	#region 별칭 설정, 클래스, 타입
	public void ApplyByKind(int cardKindTID, int prob )
	{
		var kindData = PlayerDefineKindTBL.GetData(cardKindTID);
		if (kindData == null)
			return;

		TID = kindData.tID;
		// prob is scaled by one millionth before being formatted to two decimals; for example,
		// 1234567 becomes 1.234567 and shows as 1.23.
		double per = prob * 0.000001;

		UIUtil.SetText(text_Name, kindData.name);
		UIUtil.SetText(text_Prob, Utility.GetStringFormat(930130, per.ToString("0.00")));

		SetSelect(false);
	}
	#endregion


	#region 별칭 설정, 클래스, 타입
	public void ApplyByClass(int cardClassTID, int prob)
	{
		var classData = PlayerDefineClassTBL.GetData(cardClassTID);
		if (classData == null)
			return;

		TID = classData.tID;
		double per = prob * 0.000001;

		UIUtil.SetText(text_Name, classData.name);
		UIUtil.SetText(text_Prob, Utility.GetStringFormat(930130, per.ToString("0.00")));

		SetSelect(false);
	}
	#endregion



	public void SetProbColor( ColorUnit.State state )
	{
		if (null == text_Prob)
			return;

		text_Prob.SetColorOption(state);
	}


	public void SetSelect(bool bSelect)
	{
		// Both sprites take one shared state, so the select and light images always switch
		// together.
		var colorState = (!bSelect) ? ColorUnit.State.Off : ColorUnit.State.On;

		if (null != image_Select)
			image_Select.SetColorOption(colorState);

		if (null != image_Light)
			image_Light.SetColorOption(colorState);
	}


	#region 버튼 액션
	public void OnClickItem()
	{
		if (null == onSelectItem)
			return;

		onSelectItem(TID);
	}

    public void OnClickSound()
    {
        AppSound.PlayUISound(UIEffectSound.Ok);
    }
	#endregion
}
