using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Frame of a popup box: title, close button and an emblem slot. The close button shuts the box
/// the frame sits in, as the back key would.
/// </summary>
public class PopupFrameUI : UIBase
{
	[SerializeField] private Text txtTitle = null;
	[SerializeField] private Button btnClose = null;
	[SerializeField] private Image imgEmblem = null;

	public override void Init()
	{
		base.Init();

		UIUtil.SetButtonAction(btnClose, OnClickClose);
	}

	public void SetTitle(string title)
	{
		UIUtil.SetText(txtTitle, title);
	}

	public void SetTitle(int titleStringID)
	{
		SetTitle(Manage.Utility.GetString(titleStringID));
	}

	public void Apply(int titleStringID)
	{
		SetTitle(titleStringID);
	}

	public void SetCloseButton(bool active)
	{
		UIUtil.SetActive(btnClose, active);
	}

	public void SetUserEmblem(int emblemTID)
	{
		UIUtil.SetImage(imgEmblem, Manage.Emblem.Utility.GetUserEmblem(emblemTID));
	}

	public void SetTeamLogoByTeamTID(int teamTID)
	{
		TeamResourceData data = TeamResourceTBL.GetData(teamTID);
		UIUtil.SetImage(imgEmblem, Manage.Utility.GetAtlasTeamMark64(), (null != data) ? data.emblem_64 : string.Empty);
	}

	public void OnClickClose()
	{
		UIBase[] owners = GetComponentsInParent<UIBase>(true);
		for (int i = 0; i < owners.Length; ++i)
		{
			if (owners[i] != this)
			{
				owners[i].Shuts();
				return;
			}
		}
	}
}
