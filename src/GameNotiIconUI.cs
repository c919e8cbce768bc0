/*
 * Badge that follows GameNotiManager state for its configured notification types, registered with
 * GameNotiIconUIManager from Start to OnDestroy so it can get a pooled child and refresh calls.
 */
using UnityEngine;

public class GameNotiIconUI : MonoBehaviour
{
	public GameObject iconRC
	{
		get; set;
	}

	[SerializeField]
	private GameNotiType[] notiTypes;

	void Start()
	{
		if(null != Singleton<GameNotiIconUIManager>.Inst)
		{
			Singleton<GameNotiIconUIManager>.Inst.AddNotiIcon(this);
		}

		Refresh();
	}

	void OnDestroy()
	{
		if(null != Singleton<GameNotiIconUIManager>.Inst)
		{
			Singleton<GameNotiIconUIManager>.Inst.DelNotiIcon(this);
		}
	}

	public void Refresh()
	{
		// It starts hidden, so an empty type list, a missing manager or no shown entry leaves it
		// off. The loop stops at the first shown type.
		UIUtil.SetActive(gameObject, false);

		if(null == Singleton<GameNotiManager>.Inst)
			return;
		
		for(int i = 0; i < notiTypes.Length; ++i)
		{
			var noti = Singleton<GameNotiManager>.Inst.FindNotiIcon(notiTypes[i]);
			if(null != noti)
			{
				UIUtil.SetActive(gameObject, noti.isShow);

				if(noti.isShow)
				{
					break;
				}
			}
		}
	}
}
