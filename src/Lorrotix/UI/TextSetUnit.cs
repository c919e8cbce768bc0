using System;
using UnityEngine;

namespace Lorrotix.UI
{
	/// <summary>
	/// A label's text style for one state: the TextUIEffectTBL row it takes its colour and effects
	/// from.
	/// </summary>
	[Serializable]
	public class TextSetUnit
	{
		[SerializeField, HideInInspector]
		private ColorUnit.State mState = ColorUnit.State.Normal;
		[SerializeField, HideInInspector]
		private int mRegistID = 0;

		public ColorUnit.State state { get { return mState; } }
		public int registID { get { return mRegistID; } }

		public void SetTID(int tid)
		{
			mRegistID = tid;
		}
	}
}
