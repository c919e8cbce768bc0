using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// A ScrollRect that shows a long list through a few reused rows: the rows under content are
/// filled, through onItemUpdated, with the data indexes from the first shown one on.
/// </summary>
public class InfiniteScrollRect : ScrollRect
{
	[Serializable]
	public class ItemUpdateEvent : UnityEvent<RectTransform, int> { }

	public ItemUpdateEvent onItemUpdated = new ItemUpdateEvent();
	public UnityEvent onEndScroll = new UnityEvent();

	[SerializeField]
	private int m_viewCount = 0;
	private int totalCount = 0;
	private int startIndex = 0;

	public int viewCount { get { return m_viewCount; } }

	protected override void Awake()
	{
		base.Awake();
		onValueChanged.AddListener(OnScroll);
	}

	/// <summary>
	/// Reaching the end of the scroll asks for more of the list.
	/// </summary>
	private void OnScroll(Vector2 position)
	{
		if (vertical ? position.y <= 0f : 1f <= position.x)
			onEndScroll.Invoke();
	}

	public void OnStart(int viewCount, int totalCount)
	{
		m_viewCount = viewCount;
		OnStartPage(0, totalCount);
	}

	public void OnStartPage(int startIndex, int totalCount)
	{
		this.totalCount = totalCount;
		OnStartPage(startIndex);
	}

	public void OnStartPage(int startIndex)
	{
		this.startIndex = Mathf.Clamp(startIndex, 0, Mathf.Max(0, totalCount - 1));
		UpdateItem();
	}

	public void Resize(int totalCount)
	{
		this.totalCount = totalCount;
	}

	/// <summary>
	/// Fills each row with its data index; rows past the end of the list are hidden.
	/// </summary>
	public void UpdateItem()
	{
		if (null == content)
			return;

		for (int i = 0; i < content.childCount; ++i)
		{
			RectTransform row = content.GetChild(i) as RectTransform;
			int realIndex = startIndex + i;
			bool isShow = i < m_viewCount && realIndex < totalCount;
			row.gameObject.SetActive(isShow);
			if (isShow)
				onItemUpdated.Invoke(row, realIndex);
		}
	}
}
