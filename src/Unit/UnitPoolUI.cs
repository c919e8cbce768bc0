/*
 * Keeps an ordered list of item GameObjects created from itemPrefab under content, so callers add
 * rows and later reach them by position. Instances come from a GameObjectPool attached to this
 * object on the first AddItem. An item's index is its add order, shifted down by removals.
 * ClearItem hands the content's children back through the pool and empties the list, keeping the
 * pool for later adds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Unit
{
    public class UnitPoolUI : UIBase
    {
        [SerializeField]
        private RectTransform content;
        
        private GameObjectPool goPool;
        private List<GameObject> goList;
        [SerializeField]
        private UIResc itemPrefab;


        /// <summary>
        /// Reports 0 until the first AddItem creates the list.
        /// </summary>
        public int Count
        {
            get
            {
                if (goList == null)
                {
                    return 0;
                }
                return goList.Count;
            }
        }

        public GameObject AddItem()
        {
            // The pool and the index list are set up on the first add only, so every added item
            // stays reachable through FindItem.
            if (null == goPool || goList == null)
            {
                InitializePool();
            }

            if (null == goPool)
            {
                return null;
            }

            // Only non-null instances are recorded, so list indexes match successful adds.
            GameObject go = goPool.AddChild(content.gameObject);
            if (null != go)
            {
                goList.Add(go);
            }

            return go;
        }

        public T AddItem<T>() where T : Component
        {
            GameObject go = AddItem();
            if (null == go)
            {
                return null;
            }
            // Yields null when the item has no component of type T.
            return go.GetComponent<T>();
        }

        public GameObject FindItem(int index)
        {
            if (goList == null)
            {
                return null;
            }
            // Negative or past-the-end indexes return null rather than throwing.
            if (index < 0 || goList.Count <= index)
            {
                return null;
            }

            return goList[index];
        }

        public T FindItem<T>(int index) where T : Component
        {
            GameObject go = FindItem(index);
            if (null == go)
            {
                return null;
            }
            return go.GetComponent<T>();
        }


        public void RemoveItem(int index)
        {
            GameObject item = FindItem(index);
            goPool.Delete(item);
            // Items after the removed one move down one place, so indexes held by callers shift.
            goList.RemoveAt(index);
        }

        public void ClearItem()
        {
            if (null != goPool)
            {
                goPool.Remove(content.gameObject);
            }

            if (goList != null)
            {
                goList.Clear();
            }
        }

        private void InitializePool()
        {
            if (null == goPool)
            {
                // The pool lives on this same GameObject and instantiates the prefab's object.
                goPool = GameObjectPool.MakeComponent(this.gameObject, itemPrefab.GetObject(), 4, 4);
            }

            if (null != goPool)
            {
                // Init also runs on an already existing pool each time initialization happens.
                goPool.Init();
            }

            if (goList == null)
            {
                goList = new List<GameObject>();
            }
            // A list that already exists is emptied here, so initialization always starts from no
            // tracked items.
            if (goList != null)
            {
                goList.Clear();
            }
        }
    }
}
