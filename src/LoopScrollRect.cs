/*
 * A ScrollRect that recycles a fixed set of child items along its one active axis. When the
 * viewport runs past an edge of the content, children are moved from one end to the other and
 * onItemUpdated is raised so listeners can refill them. The content is then shifted by the moved
 * size, so the visible items stay in place. Position changes and drag end run UpdateItem, which
 * measures the view and content bounds and hands them to UpdateHorizontal or UpdateVertical.
 * Initialize must run first, because it records the child count and item size that the recycling
 * relies on. The layout group, spacing and constraint count are looked up lazily and cached.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class LoopScrollRect : ScrollRect
{
    [Serializable]
    public class ItemUpdateEvent : UnityEvent<RectTransform>
    {
        /// <summary>
        /// Adds the listener and returns the same instance, so `onItemUpdated += handler` works
        /// through the property setter without replacing the event.
        /// </summary>
        public static ItemUpdateEvent operator +(ItemUpdateEvent iuEvent, UnityAction<RectTransform> action)
        {
            iuEvent.AddListener(action);
            return iuEvent;
        }

        /// <summary>
        /// Mirrors the + operator: the listener is removed from this instance and the same instance
        /// is returned.
        /// </summary>
        public static ItemUpdateEvent operator -(ItemUpdateEvent iuEvent, UnityAction<RectTransform> action)
        {
            iuEvent.RemoveListener(action);
            return iuEvent;
        }
    }

    [Serializable]
    public class DragEvent : UnityEvent
    { }

    [SerializeField]
    [HideInInspector]
    private ItemUpdateEvent mOnItemUpdated = new ItemUpdateEvent();
    /// <summary>
    /// Assigning a new event replaces the old one along with all its listeners.
    /// </summary>
    public ItemUpdateEvent onItemUpdated
    {
        get { return mOnItemUpdated; }
        set { mOnItemUpdated = value; }
    }

    [SerializeField]
    [HideInInspector]
    private DragEvent mOnDragBegin = new DragEvent();
    public DragEvent onDragBegin
    {
        get { return mOnDragBegin; }
        set { mOnDragBegin = value; }
    }

    [SerializeField]
    [HideInInspector]
    private DragEvent mOnDragEnd = new DragEvent();
    public DragEvent onDragEnd
    {
        get { return mOnDragEnd; }
        set { mOnDragEnd = value; }
    }
    protected RectTransform rectTransform
    {
        get
        {
            if (mRectTransform == null)
            {
                mRectTransform = GetComponent<RectTransform>();
            }
            return mRectTransform;
        }
    }

    /// <summary>
    /// A value of -1 means spacing has not been computed yet; once set, it is never re-read, even
    /// if it is 0 because content was null. Layout groups are checked in the order horizontal,
    /// vertical, grid, so a later one overrides an earlier one. Grid spacing is taken along the
    /// active axis as an absolute value.
    /// </summary>
    protected float contentSpacing
    {
        get
        {
            if (mContentSpacing >= 0)
            {
                return mContentSpacing;
            }
            mContentSpacing = 0;
            if (content != null)
            {
                if (horisontalLayout != null)
                {
                    mContentSpacing = horisontalLayout.spacing;
                }

                if (vertialLayout != null)
                {
                    mContentSpacing = vertialLayout.spacing;
                }

                if (gridLayout != null)
                {
                    mContentSpacing = Mathf.Abs(GetDimension(gridLayout.spacing));
                }
            }
            return mContentSpacing;
        }
    }

    private RectTransform mRectTransform;

    public HorizontalLayoutGroup horisontalLayout
    {
        get
        {
            // A missing component is looked up again on every access, because only a non-null
            // result stays cached.
            if (mHLayout == null)
            {
                mHLayout = content == null ? null : content.GetComponent<HorizontalLayoutGroup>();
            }
            return mHLayout;
        }
    }
    private HorizontalLayoutGroup mHLayout;

    public VerticalLayoutGroup vertialLayout
    {
        get
        {
            if (mVLayout == null)
            {
                mVLayout = content == null ? null : content.GetComponent<VerticalLayoutGroup>();
            }
            return mVLayout;
        }
    }
    private VerticalLayoutGroup mVLayout;

    public GridLayoutGroup gridLayout
    {
        get
        {
            if (mGLayout == null)
            {
                mGLayout = content == null ? null : content.GetComponent<GridLayoutGroup>();
            }
            return mGLayout;
        }
    }
    private GridLayoutGroup mGLayout;

    public bool isHorizontal
    {
        get
        {
            // True only when horizontal alone is enabled; with both axes or neither, isHorizontal
            // and isVertical are both false and most sizing and recycling paths return zero or do
            // nothing.
            return horizontal && !vertical;
        }
    }

    public bool isVertical
    {
        get
        {
            return vertical && !horizontal;
        }
    }

    public int mTotalCount { get; private set; }

    public float itemSize { get; private set; }

    /// <summary>
    /// Cached once it is positive. Without a grid layout it is 1. A Flexible grid only logs a
    /// warning and still uses the grid's constraintCount.
    /// </summary>
    protected int contentConstraintCount
    {
        get
        {
            if (mContentConstraintCount > 0)
            {
                return mContentConstraintCount;
            }
            mContentConstraintCount = 1;
            if (content != null && gridLayout != null)
            {
                if (gridLayout.constraint == GridLayoutGroup.Constraint.Flexible)
                {
                    Debug.LogWarning("[InfiniteScroll] Flexible not supported yet");
                }
                mContentConstraintCount = gridLayout.constraintCount;
            }
            return mContentConstraintCount;
        }
    }
    private int mContentConstraintCount;
    private float mContentSpacing = -1;
    private Bounds mViewBounds;

    /// <summary>
    /// Grows to 1.5 times the largest item size that recycling has moved.
    /// </summary>
    protected float threshold;

    /// <summary>
    /// Shifted by the same offset as the content whenever an item is recycled, so it stays
    /// consistent with the content's position.
    /// </summary>
    private Vector2 mPrevPosition = Vector2.zero;
    private bool mIsDrag = false;

    private Vector2 dragOffset = Vector2.zero;

    public bool blockDrag { get; set; }

    /// <summary>
    /// Call this after the children exist. It gives each child a LayoutElement sized from its
    /// sizeDelta, then reads itemSize from the first child along the active axis. With no children,
    /// itemSize is left unchanged.
    /// </summary>
    public void Initialize()
    {
        mTotalCount = content.childCount;

        InitChildElement();
        if (0 < mTotalCount)
        {
            Transform _child = content.GetChild(0);
            LayoutElement _element = _child.GetComponent<LayoutElement>();

            if (isHorizontal)
            {
                itemSize = _element.preferredWidth;
            }

            if (isVertical)
            {
                itemSize = _element.preferredHeight;
            }
        }
    }

    private void InitChildElement()
    {
        if (mTotalCount <= 0)
        {
            return;
        }
        for (int i = 0; i < mTotalCount; i++)
        {
            Transform _child = content.GetChild(i);
            RectTransform _childRect = _child.GetComponent<RectTransform>();
            LayoutElement _childElement = _child.GetComponent<LayoutElement>();
            if (null == _childElement)
            {
                // Layout groups size children by their LayoutElement, so one is added where it is
                // missing.
                _childElement = _child.gameObject.AddComponent<LayoutElement>();
            }
            if (null != _childElement && null != _childRect)
            {
                // Copying sizeDelta into the preferred sizes keeps each child's authored size once
                // a layout group drives it.
                _childElement.preferredWidth = _childRect.sizeDelta.x;
                _childElement.preferredHeight = _childRect.sizeDelta.y;
            }
        }
    }

    public bool UpdateItem()
    {
        if (content == null || content.childCount < 0)
        {
            return false;
        }
        // The view bounds are built in viewRect's local space, and UpdateBounds refreshes
        // ScrollRect's m_ContentBounds, so both are current before the comparisons.
        mViewBounds = new Bounds(viewRect.rect.center, viewRect.rect.size);
        UpdateBounds();
        // Recycling only happens in play mode; in the editor the bounds are refreshed but nothing
        // moves.
        if (Application.isPlaying)
        {
            bool _needRefresh = false;
            if (isHorizontal)
            {
                _needRefresh = UpdateHorizontal(mViewBounds, m_ContentBounds);
            }

            if (isVertical)
            {
                _needRefresh = UpdateVertical(mViewBounds, m_ContentBounds);
            }
            if (_needRefresh)
            {
                // The layout is rebuilt and the canvases updated so that bounds read right after
                // this call reflect the moved items.
                LayoutRebuilder.ForceRebuildLayoutImmediate(content);
                Canvas.ForceUpdateCanvases();
            }
            return _needRefresh;
        }
        return false;
    }

    /// <summary>
    /// Compares the content's trailing edge with the view's within ±1 unit. For example, view max.x
    /// 500 and content max.x 500.6 give s = 501 ≥ 500.6 and e = 499 ≤ 500.6, so the result is true.
    /// Horizontal compares right edges; vertical compares bottom edges.
    /// </summary>
    public bool IsLastItem()
    {
        if (isHorizontal)
        {
            float range = mViewBounds.max.x;
            float end = m_ContentBounds.max.x;
            float s = range + 1;
            float e = range - 1;
            return s >= end && e <= end;
        }
        else if (isVertical)
        {
            float range = mViewBounds.min.y;
            float end = m_ContentBounds.min.y;
            float s = range + 1;
            float e = range - 1;
            return s >= end && e <= end;
        }
        return false;
    }

    /// <summary>
    /// Same ±1 tolerance as IsLastItem, applied to the leading edge: left edges when horizontal,
    /// top edges when vertical.
    /// </summary>
    public bool IsFirstItem()
    {
        if (isHorizontal)
        {
            float range = mViewBounds.min.x;
            float end = m_ContentBounds.min.x;
            float s = range + 1;
            float e = range - 1;
            return s >= end && e <= end;
        }
        else if (isVertical)
        {
            float range = mViewBounds.max.y;
            float end = m_ContentBounds.max.y;
            float s = range + 1;
            float e = range - 1;
            return s >= end && e <= end;
        }
        return false;
    }

    /// <summary>
    /// 强制更新后一个
    /// </summary>
    public void ForceUpdateNextItem()
    {
        if (content == null || content.childCount < 0)
        {
            return;
        }
        // Unlike UpdateItem, this always moves at least one item from the start to the end,
        // whether or not the view has passed the content edge. It then keeps moving items while a
        // gap remains. The horizontal loop uses half of the first item's size as a margin; the
        // vertical loop uses none.
        mViewBounds = new Bounds(viewRect.rect.center, viewRect.rect.size);
        UpdateBounds();
        if (Application.isPlaying)
        {
            bool _needRefresh = false;
            if (isHorizontal)
            {
                // The loop compares against the content bounds taken before any move, adding
                // _totalSize to account for the items already appended.
                float _newItemSize = NewItemAtEnd();
                float _totalSize = _newItemSize;
                float _size = _newItemSize * 0.5f;
                while (_newItemSize > 0 && mViewBounds.max.x - _size > m_ContentBounds.max.x + _totalSize)
                {
                    _newItemSize = NewItemAtEnd();
                    _totalSize += _newItemSize;
                }
                if (_totalSize > 0)
                {
                    _needRefresh = true;
                }
            }

            if (isVertical)
            {
                float _newItemSize = NewItemAtEnd();
                float _totalSize = _newItemSize;
                while (_newItemSize > 0 && mViewBounds.min.y < m_ContentBounds.min.y - _totalSize)
                {
                    _newItemSize = NewItemAtEnd();
                    _totalSize += _newItemSize;
                }

                if (_totalSize > 0)
                {
                    _needRefresh = true;
                }
            }

            if (_needRefresh)
            {
                LayoutRebuilder.ForceRebuildLayoutImmediate(content);
                Canvas.ForceUpdateCanvases();
            }
        }
    }

    /// <summary>
    /// 强制更新前一个
    /// </summary>
    public void ForceUpdatePrevItem()
    {
        if (content == null || content.childCount < 0)
        {
            return;
        }
        // Mirror of ForceUpdateNextItem: at least one item moves from the end to the start.
        mViewBounds = new Bounds(viewRect.rect.center, viewRect.rect.size);
        UpdateBounds();
        if (Application.isPlaying)
        {
            bool _needRefresh = false;
            if (isHorizontal)
            {
                float _newItemSize = NewItemAtStart();
                float _totalSize = _newItemSize;
                float _size = _newItemSize * 0.5f;
                while (_newItemSize > 0 && mViewBounds.min.x + _size < m_ContentBounds.min.x - _totalSize)
                {
                    _newItemSize = NewItemAtStart();
                    _totalSize += _newItemSize;
                }
                if (_totalSize > 0)
                {
                    _needRefresh = true;
                }
            }

            if (isVertical)
            {
                float _newItemSize = NewItemAtStart();
                float _totalSize = _newItemSize;
                while (_newItemSize > 0 && mViewBounds.max.y > m_ContentBounds.max.y + _totalSize)
                {
                    _newItemSize = NewItemAtStart();
                    _totalSize += _newItemSize;
                }

                if (_totalSize > 0)
                {
                    _needRefresh = true;
                }
            }

            if (_needRefresh)
            {
                LayoutRebuilder.ForceRebuildLayoutImmediate(content);
                Canvas.ForceUpdateCanvases();
            }
        }
    }

    private bool UpdateHorizontal(Bounds viewBounds, Bounds contentBounds)
    {
        bool _needRefresh = false;

        // Both edges are rounded so that sub-unit gaps do not trigger recycling. Example: view
        // max.x 600, content max.x 400, item size 110. One item moves (total 110, margin 11). Then
        // 589 > 510 moves another (total 220). Then 589 > 620 fails, so two items move in all.
        if (Mathf.Round(viewBounds.max.x) > Mathf.Round(contentBounds.max.x))
        {
            float _newItemSize = NewItemAtEnd();
            float _totalSize = _newItemSize;
            float _size = _newItemSize * 0.1f;

            while (_newItemSize > 0 && viewBounds.max.x - _size > contentBounds.max.x + _totalSize)
            {
                _newItemSize = NewItemAtEnd();
                _totalSize += _newItemSize;
            }

            if (_totalSize > 0)
            {
                _needRefresh = true;
            }
        }

        // This check is independent of the one above, so both edges can recycle in the same call.
        if (Mathf.Round(viewBounds.min.x) < Mathf.Round(contentBounds.min.x))
        {
            float _newItemSize = NewItemAtStart();
            float _totalSize = _newItemSize;
            float _size = _newItemSize * 0.1f;
            while (_newItemSize > 0 && viewBounds.min.x + _size < contentBounds.min.x - _totalSize)
            {
                _newItemSize = NewItemAtStart();
                _totalSize += _newItemSize;
            }
            if (_totalSize > 0)
            {
                _needRefresh = true;
            }
        }

        return _needRefresh;
    }

    private bool UpdateVertical(Bounds viewBounds, Bounds contentBounds)
    {
        bool _needRefresh = false;
        // Content grows downward, so a view bottom lower than the content bottom needs items
        // appended. Example: -600 < -400 moves one item of size 110. Then -600 < -510 moves a
        // second. Then -600 < -620 fails, so the loop stops after two.
        if (Mathf.Round(viewBounds.min.y) < Mathf.Round(contentBounds.min.y))
        {
            float _newItemSize = NewItemAtEnd();
            float _totalSize = _newItemSize;
            while (_newItemSize > 0 && viewBounds.min.y < contentBounds.min.y - _totalSize)
            {
                _newItemSize = NewItemAtEnd();
                _totalSize += _newItemSize;
            }

            if (_totalSize > 0)
            {
                _needRefresh = true;
            }
        }

        // A view top above the content top needs items prepended; unlike the horizontal case there
        // is no margin.
        if (Mathf.Round(viewBounds.max.y) > Mathf.Round(contentBounds.max.y))
        {
            float _newItemSize = NewItemAtStart();
            float _totalSize = _newItemSize;
            while (_newItemSize > 0 && viewBounds.max.y > contentBounds.max.y + _totalSize)
            {
                _newItemSize = NewItemAtStart();
                _totalSize += _newItemSize;
            }

            if (_totalSize > 0)
            {
                _needRefresh = true;
            }
        }

        return _needRefresh;
    }

    /// <summary>
    /// Moves the last child to the front, raises onItemUpdated so listeners can rebind it, and
    /// returns its size. The content is shifted by that size (left when horizontal, up when
    /// vertical) so the other items stay where they were on screen. With no children it returns 0,
    /// which ends the callers' loops.
    /// </summary>
    protected float NewItemAtStart()
    {
        if (mTotalCount >= 0 && contentConstraintCount < 0)
        {
            return 0;
        }
        float _size = 0;
        if (0 < content.childCount)
        {
            RectTransform _child = content.GetChild(content.childCount - 1).GetComponent<RectTransform>();

            _child.SetAsFirstSibling();

            onItemUpdated.Invoke(_child);

            _size = Mathf.Max(GetSize(_child), _size);
        }

        threshold = Mathf.Max(threshold, _size * 1.5f);

        Vector2 _offset = GetVector(_size);
        // The position is assigned directly rather than through the SetContentAnchoredPosition
        // override, so recycling does not re-enter UpdateItem.
        content.anchoredPosition += _offset;
        mPrevPosition += _offset;

        // Shifting m_ContentStartPosition too keeps an ongoing drag, which ScrollRect measures
        // from that start point, from jumping back.
        m_ContentStartPosition += _offset;
        return _size;
    }

    protected float NewItemAtEnd()
    {
        // Before Initialize, or when there are no children, it returns 0, which stops every caller
        // loop because they require a positive size.
        if (mTotalCount <= 0)
        {
            return 0;
        }
        float _size = 0;
        if (0 < content.childCount)
        {
            // Moves the first child to the end and shifts the content the opposite way from
            // NewItemAtStart.
            RectTransform _child = content.GetChild(0).GetComponent<RectTransform>();

            _child.SetAsLastSibling();

            onItemUpdated.Invoke(_child);

            _size = Mathf.Max(GetSize(_child), _size);
        }

        threshold = Mathf.Max(threshold, _size * 1.5f);

        Vector2 _offset = GetVector(_size);
        content.anchoredPosition -= _offset;
        mPrevPosition -= _offset;
        m_ContentStartPosition -= _offset;

        return _size;
    }

    /// <summary>
    /// Spacing plus the item's extent along the active axis: the grid cell size if there is a grid,
    /// otherwise the preferred size. For example, spacing 10 and preferred width 100 give 110. When
    /// neither axis alone is active, only the spacing is returned.
    /// </summary>
    protected float GetSize(RectTransform item)
    {
        float _size = contentSpacing;
        if (gridLayout != null)
        {
            if (isHorizontal)
            {
                _size += gridLayout.cellSize.x;
            }
            else if (isVertical)
            {
                _size += gridLayout.cellSize.y;
            }
        }
        else
        {
            if (isHorizontal)
            {
                _size += LayoutUtility.GetPreferredWidth(item);
            }
            else if (isVertical)
            {
                _size += LayoutUtility.GetPreferredHeight(item);
            }
        }
        return _size;
    }

    protected float GetDimension(Vector2 vector)
    {
        if (isHorizontal)
        {
            // The horizontal component is negated, matching the sign GetVector uses for that axis.
            return -vector.x;
        }
        else if (isVertical)
        {
            return vector.y;
        }
        return 0;
    }

    protected Vector2 GetVector(float value)
    {
        if (isHorizontal)
        {
            // The offset that matches inserting an item at the start: left when horizontal, up
            // when vertical. NewItemAtEnd subtracts it instead.
            return new Vector2(-value, 0);
        }
        else if (isVertical)
        {
            return new Vector2(0, value);
        }
        return Vector2.zero;
    }


    protected override void SetContentAnchoredPosition(Vector2 position)
    {
        // The change is tested before the base call, which assigns the new position. Recycling
        // runs only when the position actually changes.
        bool _changed = position != content.anchoredPosition;
        base.SetContentAnchoredPosition(position);
        if (_changed)
        {
            UpdateItem();

            ConsoleUI.Log("UpdateItem");
        }
    }


    protected override void SetNormalizedPosition(float value, int axis)
    {
        base.SetNormalizedPosition(value, axis);
        if (content == null || content.childCount < 0)
        {
            return;
        }
        // Only the cached bounds are refreshed here; no items are moved.
        mViewBounds = new Bounds(viewRect.rect.center, viewRect.rect.size);
        UpdateBounds();
    }


    public override void OnDrag(PointerEventData eventData)
    {
        // While blockDrag is set, drag events skip ScrollRect's handling entirely.
        if (blockDrag)
        {
            return;
        }
        base.OnDrag(eventData);
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        if (blockDrag)
        {
            return;
        }
        base.OnBeginDrag(eventData);
        mIsDrag = true;

        mOnDragBegin.Invoke();
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        if (blockDrag)
        {
            return;
        }
        // Drag-end listeners run before the base handler. UpdateItem then recycles against the
        // released position.
        mIsDrag = false;
        mOnDragEnd.Invoke();
        base.OnEndDrag(eventData);
        ConsoleUI.Log("drag end");
        UpdateItem();
    }

    /// <summary>
    /// Records the content position in mPrevPosition, or zero if there is no content, before the
    /// base class stores its own previous data.
    /// </summary>
    protected void UpdatePrevData()
    {
        if (content == null)
        {
            mPrevPosition = Vector2.zero;
        }
        else
        {
            mPrevPosition = content.anchoredPosition;
        }
        base.UpdatePrevData();
    }
}
