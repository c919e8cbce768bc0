// Replaces the UI Extensions ScrollSnap: the pages are the children of the scroll content, with events before and after a page change.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI.Extensions
{
	public class ScrollSnap : MonoBehaviour
	{
		public int startPage = 0;
		public bool isDragBlocking = false;

		public UnityEvent<int> onChangingPage = new UnityEvent<int>();
		public UnityEvent<int> onChangedPage = new UnityEvent<int>();
		public Action<int> onPageChange;
		public Action onStart;

		int currentPage;

		void Start()
		{
			currentPage = startPage;
			if (null != onStart)
				onStart();
		}

		public void ChangePage(int page)
		{
			if (page < 0)
				return;
			int count = pageCount;
			if (0 < count && count <= page)
				return;

			onChangingPage.Invoke(page);
			currentPage = page;
			onChangedPage.Invoke(page);
			if (null != onPageChange)
				onPageChange(page);
		}

		public void NextScreen()
		{
			ChangePage(currentPage + 1);
		}

		// Back to startPage, without events.
		public void ResetPage()
		{
			currentPage = startPage;
		}

		int pageCount
		{
			get
			{
				ScrollRect scrollRect = GetComponent<ScrollRect>();
				return (null != scrollRect && null != scrollRect.content) ? scrollRect.content.childCount : transform.childCount;
			}
		}
	}
}
