using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// A left/right selector: two named buttons, one of them chosen. Choosing reports true for the
/// right one.
/// </summary>
public class SelectButtonFrameRC : UIBase
{
	[Serializable]
	public class OnButtonAction : UnityEvent<bool>
	{
		/// <summary>
		/// Makes action the event's only listener.
		/// </summary>
		public void SetListener(UnityAction<bool> action)
		{
			RemoveAllListeners();
			if (null != action)
				AddListener(action);
		}
	}

	[SerializeField] private Button btnLeft = null;
	[SerializeField] private Button btnRight = null;

	public OnButtonAction onButtonAction = new OnButtonAction();

	public bool isRight { get; private set; }

	public override void Init()
	{
		base.Init();

		UIUtil.SetButtonAction(btnLeft, OnClickLeft);
		UIUtil.SetButtonAction(btnRight, OnClickRight);
	}

	public void SetButtonName(string leftName, string rightName)
	{
		UIUtil.SetButtonName(btnLeft, leftName);
		UIUtil.SetButtonName(btnRight, rightName);
	}

	/// <summary>
	/// The chosen side's button is the one that cannot be pressed again.
	/// </summary>
	public void SetStartState(bool isRight)
	{
		this.isRight = isRight;
		UIUtil.SetButtonEnabled(btnLeft, isRight);
		UIUtil.SetButtonEnabled(btnRight, !isRight);
	}

	public void OnClickLeft()
	{
		SetStartState(false);
		onButtonAction.Invoke(false);
	}

	public void OnClickRight()
	{
		SetStartState(true);
		onButtonAction.Invoke(true);
	}
}
