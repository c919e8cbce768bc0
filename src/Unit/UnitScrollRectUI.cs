using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Unit
{
	/// <summary>
	/// A scroll list: items are copies of one item prefab under the scroll's content, kept in the
	/// order they were added.
	/// </summary>
	public class UnitScrollRectUI : UIBase
	{
		[SerializeField] private ScrollRect m_scrollRect = null;
		[SerializeField] private GameObject itemPrefab = null;

		private List<GameObject> items = new List<GameObject>();

		public ScrollRect scrollRect { get { return m_scrollRect; } }
		public ScrollRect ScrollRectObject { get { return m_scrollRect; } set { m_scrollRect = value; } }
		public RectTransform content { get { return (null != m_scrollRect && null != m_scrollRect.content) ? m_scrollRect.content : rectTransform; } }
		public int count { get { return items.Count; } }

		/// <summary>
		/// The item prefab sits in the list as a hidden template.
		/// </summary>
		public override void Init()
		{
			base.Init();

			if (null != itemPrefab && itemPrefab.transform.IsChildOf(transform))
				itemPrefab.SetActive(false);
		}

		/// <summary>
		/// An item whose prefab lacks T is made from T's own prefab; failing that it gets T added, as
		/// UIBase.MakeUI does with _addComponent.
		/// </summary>
		public T AddItem<T>() where T : Component
		{
			if (null == itemPrefab)
				return null;

			if (null == itemPrefab.GetComponent<T>())
			{
				T prefab = Resources.Load<T>(new UIResc().Named(typeof(T)).fullPath);
				if (null != prefab)
					itemPrefab = prefab.gameObject;
			}

			GameObject go = Object.Instantiate(itemPrefab, content, false);
			go.SetActive(true);
			items.Add(go);

			T item = go.GetComponent<T>();
			if (null == item)
				item = go.AddComponent<T>();

			UIBase ui = item as UIBase;
			if (null != ui)
				ui.Init();
			return item;
		}

		public T FindItem<T>(int index) where T : Component
		{
			if (index < 0 || items.Count <= index || null == items[index])
				return null;
			return items[index].GetComponent<T>();
		}

		public void RemoveAll()
		{
			for (int i = 0; i < items.Count; ++i)
			{
				if (null != items[i])
				{
					items[i].SetActive(false);
					Object.Destroy(items[i]);
				}
			}
			items.Clear();
		}

		public void Clear()
		{
			RemoveAll();
			ResetPosition();
		}

		/// <summary>
		/// Back to the start of the list.
		/// </summary>
		public void ResetPosition()
		{
			if (null == m_scrollRect)
				return;

			m_scrollRect.StopMovement();
			m_scrollRect.horizontalNormalizedPosition = 0f;
			m_scrollRect.verticalNormalizedPosition = 1f;
		}

		/// <summary>
		/// Lays the items out again after they changed.
		/// </summary>
		public void Reposition()
		{
			LayoutRebuilder.ForceRebuildLayoutImmediate(content);
		}

		public void SetEnable(bool enable)
		{
			if (null != m_scrollRect)
				m_scrollRect.enabled = enable;
		}
	}
}
