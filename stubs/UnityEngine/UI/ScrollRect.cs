// Stands in for Unity's UI (UGUI): ScrollRect, moving its content inside a viewport.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		public enum MovementType
		{
			Unrestricted,
			Elastic,
			Clamped
		}

		[Serializable]
		public class ScrollRectEvent : UnityEvent<Vector2>
		{
		}

		[SerializeField]
		RectTransform m_Content;

		RectTransform m_Viewport;

		[SerializeField]
		bool m_Horizontal = true;

		[SerializeField]
		bool m_Vertical = true;

		[SerializeField]
		ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

		protected Bounds m_ContentBounds;
		protected Vector2 m_ContentStartPosition = Vector2.zero;

		[NonSerialized]
		Bounds m_ViewBounds;
		[NonSerialized]
		Bounds m_PrevContentBounds;
		[NonSerialized]
		Bounds m_PrevViewBounds;
		[NonSerialized]
		Vector2 m_PrevPosition = Vector2.zero;
		[NonSerialized]
		Vector2 m_PointerStartCursor = Vector2.zero;
		[NonSerialized]
		bool m_Dragging;

		public RectTransform content
		{
			get { return m_Content; }
			set { m_Content = value; }
		}

		public RectTransform viewport
		{
			get { return m_Viewport; }
			set { m_Viewport = value; }
		}

		public bool horizontal
		{
			get { return m_Horizontal; }
			set { m_Horizontal = value; }
		}

		public bool vertical
		{
			get { return m_Vertical; }
			set { m_Vertical = value; }
		}

		public MovementType movementType { get; set; } = MovementType.Elastic;

		public Vector2 velocity { get; set; }

		public ScrollRectEvent onValueChanged
		{
			get { return m_OnValueChanged; }
			set { m_OnValueChanged = value; }
		}

		protected RectTransform viewRect
		{
			get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; }
		}

		public Vector2 normalizedPosition
		{
			get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
			set
			{
				SetNormalizedPosition(value.x, 0);
				SetNormalizedPosition(value.y, 1);
			}
		}

		public float horizontalNormalizedPosition
		{
			get { return GetNormalizedPosition(0); }
			set { SetNormalizedPosition(value, 0); }
		}

		public float verticalNormalizedPosition
		{
			get { return GetNormalizedPosition(1); }
			set { SetNormalizedPosition(value, 1); }
		}

		public void StopMovement()
		{
			velocity = Vector2.zero;
		}

		float GetNormalizedPosition(int axis)
		{
			UpdateBounds();
			float contentSize = m_ContentBounds.size[axis];
			float viewSize = m_ViewBounds.size[axis];
			if (contentSize <= viewSize || Mathf.Approximately(contentSize, viewSize))
				return m_ViewBounds.min[axis] > m_ContentBounds.min[axis] ? 1 : 0;
			return (m_ViewBounds.min[axis] - m_ContentBounds.min[axis]) / (contentSize - viewSize);
		}

		protected virtual void SetNormalizedPosition(float value, int axis)
		{
			if (m_Content == null)
				return;
			UpdateBounds();
			float hiddenLength = m_ContentBounds.size[axis] - m_ViewBounds.size[axis];
			float contentBoundsMinPosition = m_ViewBounds.min[axis] - value * hiddenLength;
			Vector2 position = m_Content.anchoredPosition;
			float newPosition = position[axis] + contentBoundsMinPosition - m_ContentBounds.min[axis];
			if (Mathf.Abs(position[axis] - newPosition) > 0.01f)
			{
				position[axis] = newPosition;
				m_Content.anchoredPosition = position;
				velocity = Vector2.zero;
				UpdateBounds();
			}
		}

		protected virtual void SetContentAnchoredPosition(Vector2 position)
		{
			if (!m_Horizontal)
				position.x = m_Content.anchoredPosition.x;
			if (!m_Vertical)
				position.y = m_Content.anchoredPosition.y;
			if (position != m_Content.anchoredPosition)
			{
				m_Content.anchoredPosition = position;
				UpdateBounds();
			}
		}

		// The rect of r in the space of the view, for a content laid straight inside its view (no rotation or scale).
		static Bounds RectInParent(RectTransform r, RectTransform parent)
		{
			Rect parentRect = parent.rect;
			float anchorX = r.anchorMin.x + (r.anchorMax.x - r.anchorMin.x) * r.pivot.x;
			float anchorY = r.anchorMin.y + (r.anchorMax.y - r.anchorMin.y) * r.pivot.y;
			Vector2 pivotPoint = new Vector2(parentRect.xMin + parentRect.width * anchorX, parentRect.yMin + parentRect.height * anchorY) + r.anchoredPosition;
			Rect rect = r.rect;
			return new Bounds(new Vector3(pivotPoint.x + rect.center.x, pivotPoint.y + rect.center.y, 0), new Vector3(rect.width, rect.height, 0));
		}

		protected void UpdateBounds()
		{
			Rect view = viewRect.rect;
			m_ViewBounds = new Bounds(new Vector3(view.center.x, view.center.y, 0), new Vector3(view.width, view.height, 0));
			// Unity also widens content bounds that are smaller than the view to the view's size;
			// this stub keeps the content's own size.
			m_ContentBounds = m_Content == null ? new Bounds() : RectInParent(m_Content, viewRect);
		}

		protected void UpdatePrevData()
		{
			m_PrevPosition = m_Content == null ? Vector2.zero : m_Content.anchoredPosition;
			m_PrevViewBounds = m_ViewBounds;
			m_PrevContentBounds = m_ContentBounds;
		}

		/// <summary>
		/// Unity moves the content here by its velocity and keeps it in the view according to
		/// movementType; this stub only reports changes, so velocity and movementType never move
		/// anything.
		/// </summary>
		protected virtual void LateUpdate()
		{
			if (m_Content == null)
				return;
			UpdateBounds();
			if (m_ViewBounds != m_PrevViewBounds || m_ContentBounds != m_PrevContentBounds || m_Content.anchoredPosition != m_PrevPosition)
			{
				m_OnValueChanged.Invoke(normalizedPosition);
				UpdatePrevData();
			}
		}

		public virtual void OnBeginDrag(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left || !IsActive())
				return;
			UpdateBounds();
			m_PointerStartCursor = eventData.position;
			m_ContentStartPosition = m_Content.anchoredPosition;
			m_Dragging = true;
		}

		public virtual void OnDrag(PointerEventData eventData)
		{
			if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive())
				return;
			// Unity maps the pointer into the view's local space and limits the move according to
			// movementType; this stub adds the raw screen delta with no clamping.
			SetContentAnchoredPosition(m_ContentStartPosition + (eventData.position - m_PointerStartCursor));
		}

		public virtual void OnEndDrag(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left)
				return;
			m_Dragging = false;
		}
	}
}
