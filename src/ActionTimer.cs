using System;

/// <summary>
/// A timer that runs its action when it expires; a repeating one re-arms itself for the same span.
/// Action is polled every frame.
/// </summary>
public class ActionTimer : ExpireTimer
{
	private int expireSec;
	private System.Action onAction;
	private bool isFired;

	public bool isRepeat { get; private set; }

	public ActionTimer(int expireSec, System.Action onAction, bool isRepeat)
	{
		this.expireSec = expireSec;
		this.onAction = onAction;
		this.isRepeat = isRepeat;
		Active(expireSec);
	}

	public void Action()
	{
		if (isFired || false == isExpire)
			return;

		if (isRepeat)
			Active(expireSec);
		else
			isFired = true;

		if (null != onAction)
			onAction();
	}
}
