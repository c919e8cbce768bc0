/*
 * Extends the standard button so that each visual state change during play also recolors a list of
 * extra target objects. Normal and Highlighted apply each target's normal unit, Pressed its
 * pressed unit and Disabled its disabled unit; any other state leaves the targets as they are.
 * ColorUnit applies a color ID and alpha to the first Image, Text or RawImage found on the target.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Lorrotix.UI
{
		public class UIButton : UnityEngine.UI.Button
    {
        [System.Serializable]
        public class ColorOptions
        {
            [SerializeField, HideInInspector]
            private GameObject mTarget = null;
            [SerializeField, HideInInspector]
            private ColorUnit mNormal = new ColorUnit(ColorUnit.State.Custom0);
            [SerializeField, HideInInspector]
            private ColorUnit mPressed = new ColorUnit(ColorUnit.State.Custom1);
            [SerializeField, HideInInspector]
            private ColorUnit mDisable = new ColorUnit(ColorUnit.State.Custom2);

            public void SetNormal()
            {
                if (null == mNormal)
                    return;

                mNormal.Set(mTarget);
            }

            public void SetPressed()
            {
                if (null == mPressed)
                    return;

                mPressed.Set(mTarget);
            }

            public void SetDisabled()
            {
                if (null == mDisable)
                    return;

                mDisable.Set(mTarget);
            }
        }

        [SerializeField, HideInInspector]
        private List<ColorOptions> mColorOptions = null;

				protected override void DoStateTransition(SelectionState state, bool instant)
				{
					base.DoStateTransition(state, instant);

					// Outside play mode only the base transition runs, and the targets are left
					// untouched.
					if (Application.isPlaying && null != mColorOptions)
					{
						foreach (ColorOptions color in mColorOptions)
						{
							switch (state)
							{
								case SelectionState.Normal:
								case SelectionState.Highlighted:
									color.SetNormal();
									break;
								case SelectionState.Pressed:
									color.SetPressed();
									break;
								case SelectionState.Disabled:
									color.SetDisabled();
									break;

								default:
									break;
							}
						}
					}
				}
		}


}
