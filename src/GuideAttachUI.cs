/*
 * Places a guide UI element beside an object found by a name path. Start parks it far off-screen
 * and starts a coroutine. The coroutine waits, finds the root by the first name, then walks direct
 * children by each later name. If every step resolves, the element moves to the target plus
 * offset; otherwise it stays hidden off-screen.
 */
using System.Collections;
using UnityEngine;

public class GuideAttachUI : UIBase
{
	[SerializeField]
	private GameObject ui = null;
	[SerializeField]
	private Vector2 offset = Vector2.zero;
	[SerializeField]
	private string[] path = null;
	[SerializeField]
	private float attachIntervalTime = 0.4f;

	private void Start()
	{
		ui.transform.localPosition = new Vector2(0, 9999);
		StartCoroutine(Attach());
	}

	public IEnumerator Attach()
	{
		// The lookup runs once after this delay, with no retry.
		yield return new WaitForSeconds(attachIntervalTime);

		// 이름 검색해서 해당 위치로 붙여줌
		Transform baseTransform = null;

		foreach (var p in path)
		{
			if (null == baseTransform)
			{
				GameObject rootObject = GameObject.Find(p);
				if (null == rootObject)
					yield break;

				baseTransform = rootObject.transform;
			}
			else
			{
				Transform t = null;
				// Only direct children are searched, and the first child whose name matches
				// exactly wins.
				if(GetChild(baseTransform, p, out t) == true)
				{
					baseTransform = t;
				}
				else
				{
					baseTransform = null;
					break;
				}
			}
		}

		if (null != baseTransform)
		{
			// Parenting to the target makes offset local to it, and reparenting back keeps the
			// world position, so the element stays at that spot under this object.
			ui.transform.parent = baseTransform;
			ui.transform.localPosition = offset;
			ui.transform.parent = this.transform;
		}
	}

	private bool GetChild(Transform root, string name, out Transform child)
	{
		child = null;
		for(int i = 0; i < root.childCount; ++i)
		{
			var rChild = root.GetChild(i);
			if(rChild.name == name)
			{
				child = rChild;
				return true;
			}
		}
		return false;
	}
}
