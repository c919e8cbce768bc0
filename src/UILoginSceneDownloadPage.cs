/*
 * Download-wait screen. The player pages through a looping scroll of eight tutorial pictures with
 * prev and next buttons that wrap around. A random tip is refreshed whenever the page is shown,
 * and the tutorial button's interactivity is set from outside.
 */
using UnityEngine;
using UnityEngine.UI;

using Unit;
using Lorrotix.UI;

public class LoginSceneDownloadPageItem : UnitLoopScrollItem
{
	[SerializeField] Image imgTutorial;

	#region Apply Function
	public override void Apply(int index)
	{
		// Images are numbered from 3 with three digits, so index 0 loads "LOADING_IMG_003" and
		// index 7 loads "LOADING_IMG_010".
		string path = string.Format ("LOADING_IMG_{0:D3}", 3 + index);
		imgTutorial.sprite = Singleton<AssetManager>.Inst.LoadAssetRes<Sprite>(RESOURCE_TYPE.UITexture, "BG", path);
	}
	#endregion
}

public class LoginSceneDownloadPageUI : MonoBehaviour
{
	[SerializeField] private Unit.UnitLoopScrollUI unitLoopScroll;
	[SerializeField] Text						txtTip;
	[SerializeField] Text						txtBtnTutorial;
	[SerializeField] Button						btnTutorial;

	int		currPage= 0;
	/// <summary>
	/// Page count handed to the loop scroll and used for wrapping in both button handlers.
	/// </summary>
	int		defineMaxPage = 8;

	#region Start & Destroy
	void Start()
	{
		currPage = 0;
		if(null != unitLoopScroll)
		{
			unitLoopScroll.Init();
			unitLoopScroll.Apply( defineMaxPage, false );
		}

		Lorrotix.UI.UIUtil.SetText (txtTip, 970139);
		Lorrotix.UI.UIUtil.SetText (txtBtnTutorial, 999064);
	}
	#endregion
		
	#region Acitve Function
	public void SetActive( bool active )
	{
		// The tip is refreshed only when showing, before the object is activated.
		if (true == active)
			ApplyTip ();

		gameObject.SetActive( active );
	}
	#endregion

	#region Apply Function
	public void ApplyTip(bool bView=true)
	{
		if (null == txtTip)
			return;

		// bView is ignored, and a null text skips the refresh.
		Lorrotix.UI.UIUtil.SetText( txtTip, Manage.Utility.GetRandomStringTip( ) );
	}

	public void	ActiveTutorialBtn(bool active )
	{
		btnTutorial.interactable = active;
	}
	#endregion

	#region buttons Event
	public void OnClickPrev()
	{
		currPage--;
		if( currPage < 0 )
		{
			// Going back from page 0 wraps to page 7, the last of eight.
			currPage = defineMaxPage-1;
		}
		unitLoopScroll.ChangePage( currPage );
	}

	public void OnClickNext()
	{
		currPage++;
		if( currPage >= defineMaxPage )
		{
			// Going forward from page 7 wraps to page 0.
			currPage = 0;
		}
		unitLoopScroll.ChangePage( currPage );
	}

	public void OnClickStartTutorial()
	{
	}
	#endregion
}
