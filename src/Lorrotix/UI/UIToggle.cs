/*
 * Extends Unity's Toggle so that extra target GameObjects get a ColorUnit applied as the control
 * changes. Button options follow the selection state, through DoStateTransition. Toggle options
 * follow the on/off value, which is pushed to them on Start, on OnEnable and again every
 * LateUpdate. Each toggle option caches the value it last received, so only a change reaches its
 * target. Both paths act only while the application is playing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Lorrotix.UI
{
    public class UIToggle : Toggle
    {
        /// <summary>
        /// Serialized but hidden from the default inspector; each entry is driven by
        /// DoStateTransition, not by the on/off value.
        /// </summary>
        [UnityEngine.SerializeField]
        [HideInInspector]
        List<ButtonOption> mButtonOptions;

        [UnityEngine.SerializeField]
        [HideInInspector]
        List<ToggleOption> mToggleOptions;
        /// <summary>
        /// Pairs one target with a ColorUnit per selection state; each setter does nothing when its
        /// unit is null.
        /// </summary>
        [System.Serializable]
        public class ButtonOption
        {
            [UnityEngine.SerializeField]
            [HideInInspector]
            GameObject mTarget;

            [UnityEngine.SerializeField]
            [HideInInspector]
            ColorUnit mNormal = new ColorUnit(ColorUnit.State.Custom0);
            [UnityEngine.SerializeField]
            [HideInInspector]
            ColorUnit mPressed = new ColorUnit(ColorUnit.State.Custom1);
            [UnityEngine.SerializeField]
            [HideInInspector]
            ColorUnit mDisable = new ColorUnit(ColorUnit.State.Custom2);

            public void SetNormal()
            {
                if (mNormal == null)
                    return;
                mNormal.Set(mTarget);
            }

            public void SetPressed()
            {
                if (mPressed == null)
                    return;
                mPressed.Set(mTarget);
            }

            public void SetDisabled()
            {
                if (mDisable == null)
                    return;
                mDisable.Set(mTarget);
            }
        }
        [System.Serializable]
        public class ToggleOption
        {
            /// <summary>
            /// Last value given to Set, compared by SetOn to skip repeat calls; it defaults to
            /// false.
            /// </summary>
            protected internal bool isOn;

            [UnityEngine.SerializeField]
            [HideInInspector]
            GameObject mTarget;

            [UnityEngine.SerializeField]
            [HideInInspector]
            ColorUnit mOn = new ColorUnit(ColorUnit.State.Custom0);
            [UnityEngine.SerializeField]
            [HideInInspector]
            ColorUnit mOff = new ColorUnit(ColorUnit.State.Custom1);
            public void Set(bool bOn)
            {
                isOn = bOn;
                // The cache is updated even when the matching unit is null, so nothing is applied
                // to the target for that value.
                if (bOn && mOn != null)
                    mOn.Set(mTarget);
                else if (!bOn && mOff != null)
                    mOff.Set(mTarget);
            }

        }
        protected override void DoStateTransition(SelectionState state, bool instant)
        {
            base.DoStateTransition(state, instant);

            // In edit mode the targets are left untouched.
            if (Application.isPlaying && mButtonOptions != null)
            {
                foreach (ButtonOption option in mButtonOptions)
                {
                    switch (state)
                    {
                        // Highlighted shares the normal look, and any state not listed here leaves
                        // the targets as they were.
                        case SelectionState.Normal:
                        case SelectionState.Highlighted:
                            option.SetNormal();
                            break;
                        case SelectionState.Pressed:
                            option.SetPressed();
                            break;

                        case SelectionState.Disabled:
                            option.SetDisabled();
                            break;

                    }

                }


            }

        }

        protected override void Start()
        {
            base.Start();
            // Forced because the caches start false, so an off toggle would otherwise never apply
            // its off unit.
            SetOn(isOn, true);
        }
        protected override void OnEnable()
        {
            base.OnEnable();
            SetOn(isOn, false);
        }
        /// <summary>
        /// Polling every frame catches isOn changes from any source; the cache keeps this to one
        /// Set per change.
        /// </summary>
        protected void LateUpdate()
        {
            SetOn(isOn, false);
        }
        void SetOn(bool bOn, bool bForce = false)
        {
            if (Application.isPlaying && mToggleOptions != null)
            {
                for (int i = 0; i < mToggleOptions.Count; i++)
                {
                    // For example, if isOn goes from false to true, each option with a cached
                    // false gets Set(true), and on later frames it is skipped.
                    if (!bForce && mToggleOptions[i].isOn == bOn)
                        continue;
                    mToggleOptions[i].Set(bOn);
                }
            }
        }
    }
}
