/*
 * Scrolls a text element inside a mask along one direction with a DOTween anchored-position tween.
 * Start sizes the text to its preferred size along the flow axis when it has no ContentSizeFitter,
 * then records its start position. Play resets the text to that position and begins the flow at
 * once or after the delay. The flow type picks the end point: scroll until the text's overflow
 * past the mask is shown, or move by the text's full size. Completion, including the no-scroll
 * wait for text smaller than the mask, clears isPlay and raises the finish event.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

namespace Unit
{
	/// <summary>
	/// FlowText.cs
	/// </summary>
	public class FlowText : MonoBehaviour
	{
		/********************************************************************/
		// Field

		// Text Component
		[SerializeField][HideInInspector]
		private Text mTarget = null;
		[SerializeField][HideInInspector]
		private RectTransform mMask = null;

		[SerializeField][HideInInspector]
		private float mDelay = 0.0f;
		// Flow Duration time
		[SerializeField][HideInInspector]
		private float mDuration = 2.0f;

		[SerializeField][HideInInspector]
		private FlowType mType = FlowType.EndOfText;
		[SerializeField][HideInInspector]
		private FlowDir mDir;

		/// <summary>
		/// Raised whenever a flow finishes; listeners come from AddFlowEndCallBack.
		/// </summary>
		[SerializeField][HideInInspector]
		private OnTweenFinish mTweenFinish = new OnTweenFinish();

		/********************************************************************/
		// Property

		public Text target
		{
			get { return mTarget; }
		}

		public RectTransform maskArea
		{
			get { return mMask; }
		}

		public float delayTime
		{
			get { return mDelay; }
			set { mDelay = value; }
		}

		public float duration
		{
			get { return mDuration; }
			set { mDuration = value; }
		}

		public FlowType flowType
		{
			get { return mType; }
			set { mType = value; }
		}

		public FlowDir flowDir
		{
			get { return mDir; }
			set { mDir = value; }
		}

		/// <summary>
		/// Becomes true only once a tween starts, so it stays false during the start delay and
		/// during the short-text wait.
		/// </summary>
		public bool isPlay { get; private set; }

		/// <summary>
		/// Captured in Start; Play and every end point are computed from it, so Start must have run
		/// before Play or the default zero vector is used.
		/// </summary>
		private Vector3 vecFrom { get; set; }

		/********************************************************************/
		// Unity Event

		public void Start()
		{
			if (null != mTarget)
			{
				ContentSizeFitter fitter = mTarget.GetComponent<ContentSizeFitter>();
				// A fitter that is already present is left as it is. Only an added fitter is set
				// to preferred size on the flow axis, and the layout is rebuilt at once so the
				// rect sizes read later are already fitted.
				if (null == fitter)
				{
					fitter = mTarget.gameObject.AddComponent<ContentSizeFitter>();
					switch (mDir)
					{
						case FlowDir.Up:
						case FlowDir.Down:
							fitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
							break;
						case FlowDir.Left:
						case FlowDir.Right:
							fitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
							break;
					}

					LayoutRebuilder.ForceRebuildLayoutImmediate(mTarget.rectTransform);
				}

				vecFrom = mTarget.rectTransform.anchoredPosition;
			}
		}

		/********************************************************************/
		// Function

		/// <summary>
		/// Start Flow Process
		/// </summary>
		public void Play()
		{
			if (isPlay)
				return;

			SetBeginState();

			// A delay of zero or less starts the flow immediately; otherwise StartFlow is invoked
			// by name after mDelay seconds, which Stop cancels.
			if (mDelay <= 0.0f) 
			{
				StartFlow();
			}
			else 
			{	
				Invoke("StartFlow", mDelay);
			}
		}

		// Stop Flow
		public void Stop()
		{
			isPlay = false;
			if (null != mTarget) 
			{
				// DOKill(false) kills the tween without completing it, so OnCompleteTween does not
				// run and the finish event is not raised.
				mTarget.rectTransform.DOKill(false);
			}
			CancelInvoke("StartFlow");
		}

		// 텍스트를 원래 위치로(Inspector의 AnchorPos)
		public void SetBeginState()
		{
			if (null == mTarget)
				return;

			mTarget.rectTransform.anchoredPosition = vecFrom;
		}

		// Main Flow
		private void StartFlow()
		{
			if (null == mTarget || null == mMask)
				return;

			switch (mType)
			{
				case FlowType.EndOfText:
					FlowEndOfText();
					break;
				case FlowType.EndOfMask:
					FlowEndOfMask();
					break;
			}
		}

		// Flow until text is gone
		private void FlowEndOfText()
		{
			RectTransform rectText = mTarget.rectTransform;
			Vector3 vecTo = vecFrom;

			// 텍스트의 크기가 마스크보다 작을 경우, Flow를 멈춘다
			FlowDir check = this.mDir;
			switch (check)
			{
				case FlowDir.Up:
					float up_tH = mTarget.rectTransform.rect.height;
					float up_mH = (null != mMask) ? mMask.rect.height : 0f;

					// Text shorter than the mask doesn't move; the finish event still fires after
					// mDuration.
					if (up_tH < up_mH)
					{
						Invoke("OnCompleteTween", mDuration);
						return;
					}

					// For example, text 300 tall in a 100-tall mask gives a gap of 200, and the
					// text rises by that overflow.
					float up_gap = up_tH - up_mH;
					vecTo.y += up_gap;
					break;
				case FlowDir.Down:
					float dn_tH = mTarget.rectTransform.rect.height;
					float dn_mH = (null != mMask) ? mMask.rect.height : 0f;

					if (dn_tH < dn_mH)
					{
						Invoke("OnCompleteTween", mDuration);
						return;
					}

					// Mask minus text gives a negative offset, so the text moves down by its
					// overflow.
					float dn_gap = dn_mH - dn_tH;
					vecTo.y += dn_gap;
					break;
				case FlowDir.Left:
					float left_tW = mTarget.rectTransform.rect.width;
					float left_mW = (null != mMask) ? mMask.rect.width : 0f;

					if (left_tW < left_mW)
					{
						Invoke("OnCompleteTween", mDuration);
						return;
					}

					// Likewise, text 300 wide in a 100-wide mask gives -200 on x.
					float left_gap = left_mW - left_tW;
					vecTo.x += left_gap;
					break;
				case FlowDir.Right:
					float right_tW = mTarget.rectTransform.rect.width;
					float right_mW = (null != mMask) ? mMask.rect.width : 0f;

					if (right_tW < right_mW)
					{
						Invoke("OnCompleteTween", mDuration);
						return;
					}

					float right_gap = right_tW - right_mW;
					vecTo.x += right_gap;
					break;
			}

			isPlay = true;
			// Snapping is on, so DOTween rounds the tweened position to whole values.
			rectText.DOAnchorPos(vecTo, mDuration, true).OnComplete(OnCompleteTween);
		}

		// Flow until mask's end
		private void FlowEndOfMask()
		{
			if (null == mTarget || null == mMask)
				return;

			RectTransform rectText = mTarget.rectTransform;
			Vector3 vecTo = vecFrom;

			FlowDir check = this.mDir;
			switch (check)
			{
                case FlowDir.Up:
                    // Moves by the text's full height or width regardless of mask size; for
                    // example, text 40 tall flowing Up ends 40 above its start.
                    vecTo.y += rectText.rect.height;
                    break;
			    case FlowDir.Down:
                    vecTo.y += -rectText.rect.height;
                    break;
                case FlowDir.Left:
                    vecTo.x += -rectText.rect.width;
                    break;
                case FlowDir.Right:
                    vecTo.x += rectText.rect.width;
                    break;
            }

			isPlay = true;
			rectText.DOAnchorPos(vecTo, mDuration, true).OnComplete(OnCompleteTween);
		}

		/********************************************************************/
		// Flow End Callback

		public void AddFlowEndCallBack(UnityAction action)
		{
			mTweenFinish.AddListener(action);
		}

		public void RemoveFlowEndCallBack(UnityAction action)
		{
			mTweenFinish.RemoveListener(action);
		}

		public void ClearFlowEndCallBack()
		{
			mTweenFinish.RemoveAllListeners();
		}

		// Tween Complete Function
		private void OnCompleteTween()
		{
			// Cleared before the listeners run, so a listener can call Play again to loop.
			isPlay = false;

			mTweenFinish.Invoke();
		}

		/********************************************************************/
		// Flow End Event

		[System.Serializable]
		public class OnTweenFinish : UnityEvent { }
	}
}
