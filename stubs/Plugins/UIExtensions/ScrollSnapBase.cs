// Replaces the UI Extensions snap-scroll base: the pages are the children of the scroll content, one shown at a time, with change events.
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.UI.Extensions
{
	public class ScrollSnapBase : MonoBehaviour
	{
		public int StartingScreen = 0;

		public UnityEvent OnSelectionChangeStartEvent = new UnityEvent();
		public UnityEvent<int> OnSelectionPageChangedEvent = new UnityEvent<int>();
		public UnityEvent<int> OnSelectionChangeEndEvent = new UnityEvent<int>();

		public int CurrentPage { get; private set; }

		int pageCount
		{
			get { return pageContainer.childCount; }
		}

		Transform pageContainer
		{
			get
			{
				ScrollRect scrollRect = GetComponent<ScrollRect>();
				return (null != scrollRect && null != scrollRect.content) ? (Transform)scrollRect.content : transform;
			}
		}

		// Takes the pages anew and stands on StartingScreen, without events.
		public void Initialize()
		{
			CurrentPage = IsPage(StartingScreen) ? StartingScreen : 0;
		}

		// Takes the pages anew; the current page stays if it still exists.
		public void UpdateLayout()
		{
			if (!IsPage(CurrentPage))
				CurrentPage = 0;
		}

		public void ResetPage()
		{
			Initialize();
		}

		public void GoToScreen(int screenIndex)
		{
			if (!IsPage(screenIndex))
				return;

			OnSelectionChangeStartEvent.Invoke();
			CurrentPage = screenIndex;
			OnSelectionPageChangedEvent.Invoke(CurrentPage);
			OnSelectionChangeEndEvent.Invoke(CurrentPage);
		}

		public void ChangePage(int page)
		{
			GoToScreen(page);
		}

		// Takes every page out of the scroll and hands them to the caller.
		public void RemoveAllChildren(out GameObject[] ChildrenRemoved)
		{
			Transform container = pageContainer;
			ChildrenRemoved = new GameObject[container.childCount];
			for (int i = ChildrenRemoved.Length - 1; i >= 0; --i)
			{
				ChildrenRemoved[i] = container.GetChild(i).gameObject;
				ChildrenRemoved[i].transform.SetParent(null);
			}
			CurrentPage = 0;
		}

		// With no pages laid out yet, any page from 0 up is taken.
		bool IsPage(int page)
		{
			int count = pageCount;
			return 0 <= page && (0 == count || page < count);
		}
	}
}
