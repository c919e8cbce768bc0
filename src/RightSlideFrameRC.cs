/*
 * Drives a slide-in panel with a tweener. Open resets the tween, plays it forward and shows a
 * backdrop, and Close plays it in reverse. When the tween completes, the result is raised as an
 * open-complete or close-complete event. Init must run first, because it creates the events and
 * hooks the tween callback.
 */
using UnityEngine;
using UnityEngine.Events;

using Unit;

public class RightSlideFrameRC : UIBase
{
	[SerializeField] public UnitTweener unit_Tweener = null;
	[SerializeField] public GameObject go_ItemRoot = null;

	[SerializeField] GameObject go_BackBG = null;

	public UnityEvent onOpenComplete { get; set; }
	public UnityEvent onCloseComplete { get; set; }
	public UnityEvent onClose { get; set; }

    public override void Init()
    {
        base.Init();

        onOpenComplete = new UnityEvent();
		onCloseComplete = new UnityEvent();
		onClose = new UnityEvent();

		if (null != unit_Tweener)
		{
			unit_Tweener.onTweenComplete.RemoveAllListeners();
			unit_Tweener.onTweenComplete.AddListener(OnTweenComplete);
			unit_Tweener.SetBeginState();
		}
    }

	public void Open()
	{
		if (null == unit_Tweener)
		{
			return;
		}

		unit_Tweener.SetBeginState();
		unit_Tweener.PlayForward();

		UIUtil.SetActive(go_BackBG, true);
	}

	public void Close()
	{
		if (null == unit_Tweener)
		{
			return;
		}

		unit_Tweener.PlayReverse();
	}

	/// <summary>
	/// A tap on the backdrop only raises onClose; closing the panel is left to the listener.
	/// </summary>
	public void OnClickBackBG()
	{
		if (null != onClose)
		{
			onClose.Invoke();
		}
	}

	void OnTweenComplete(bool bForward)
	{
		if (bForward)
		{
			if (null != onOpenComplete)
			{
				onOpenComplete.Invoke();
			}
		}
		else
		{
			// The backdrop is hidden only once the reverse tween has finished.
			UIUtil.SetActive(go_BackBG, false);

			if (null != onCloseComplete)
			{
				onCloseComplete.Invoke();
			}
		}
	}
}
