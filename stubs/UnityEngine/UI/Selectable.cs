// Stands in for Unity's UI (UGUI): Selectable, the base of the interactive controls.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, ISelectHandler, IDeselectHandler
	{
		public enum Transition
		{
			None,
			ColorTint,
			SpriteSwap,
			Animation
		}

		protected enum SelectionState
		{
			Normal,
			Highlighted,
			Pressed,
			Selected,
			Disabled
		}

		[SerializeField]
		bool m_Interactable = true;

		[SerializeField]
		Graphic m_TargetGraphic;

		[NonSerialized]
		bool isPointerDown;

		public Transition transition { get; set; } = Transition.ColorTint;

		public Graphic targetGraphic
		{
			get { return m_TargetGraphic; }
			set { m_TargetGraphic = value; }
		}

		public Image image
		{
			get { return m_TargetGraphic as Image; }
			set { m_TargetGraphic = value; }
		}

		public bool interactable
		{
			get { return m_Interactable; }
			set
			{
				if (m_Interactable == value)
					return;
				m_Interactable = value;
				DoStateTransition(currentSelectionState, false);
			}
		}

		// Interactable unless switched off here or by a CanvasGroup above it, up to one that ignores its parents.
		public virtual bool IsInteractable()
		{
			if (!m_Interactable)
				return false;
			for (Transform t = transform; t != null; t = t.parent)
			{
				foreach (CanvasGroup group in t.GetComponents<CanvasGroup>())
				{
					if (!group.enabled)
						continue;
					if (!group.interactable)
						return false;
					if (group.ignoreParentGroups)
						return true;
				}
			}
			return true;
		}

		protected SelectionState currentSelectionState
		{
			get
			{
				// Unity also returns Highlighted while the pointer is over the control and
				// Selected while it holds the selection; this stub never does, and OnSelect and
				// OnDeselect change nothing.
				if (!IsInteractable())
					return SelectionState.Disabled;
				if (isPointerDown)
					return SelectionState.Pressed;
				return SelectionState.Normal;
			}
		}

		// Colour tints and sprite swaps only change how the control is drawn.
		protected virtual void DoStateTransition(SelectionState state, bool instant)
		{
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			DoStateTransition(currentSelectionState, true);
		}

		protected override void OnDisable()
		{
			isPointerDown = false;
			DoStateTransition(currentSelectionState, true);
			base.OnDisable();
		}

		public virtual void Select()
		{
			if (EventSystem.current != null)
				EventSystem.current.SetSelectedGameObject(gameObject);
		}

		public virtual void OnSelect(BaseEventData eventData)
		{
		}

		public virtual void OnDeselect(BaseEventData eventData)
		{
		}

		public virtual void OnPointerDown(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left)
				return;
			// Unity also skips the selection when the navigation mode is None; this stub has no
			// navigation.
			if (IsInteractable() && EventSystem.current != null)
				EventSystem.current.SetSelectedGameObject(gameObject);
			isPointerDown = true;
			DoStateTransition(currentSelectionState, false);
		}

		public virtual void OnPointerUp(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left)
				return;
			isPointerDown = false;
			DoStateTransition(currentSelectionState, false);
		}
	}
}
