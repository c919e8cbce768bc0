/*
 * Base component for uGUI elements, with a factory that builds them. MakeUI instantiates the
 * prefab that uiResc gives for the requested type, then gets the T component or adds it when
 * asked. It parents the object under uiParent unless it is already a child, then calls Init and
 * applies the active state. Each failure logs an error, calls Debug.Break and returns null.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class UIBase : MonoBehaviour
    {
        private RectTransform mRT;

        public RectTransform rectTransform
        {
            get
            {
                // The cast gives null when the transform is not a RectTransform, and in that case
                // it is retried on each access.
                if (null == mRT)
                {
                    mRT = this.gameObject.transform as RectTransform;
                }
                return mRT;
            }
        }

        public bool isStatic { get; private set; }

        public bool isActive
        {
            get { return this.gameObject.activeSelf; }
        }

        public virtual void Init()
        { }

        public virtual void Clear()
        { }

        public virtual bool Shuts()
        { return false; }

        public virtual void SetStatic(bool value)
        {
            this.isStatic = value;
        }

        public virtual void SetActive(bool value)
        {
            // SetActive is only called when the state actually changes.
            if (this.isActive != value)
            {
                this.gameObject.SetActive(value);
            }
        }

        public static T MakeUI<T>(GameObject uiParent, UIResc uiResc, bool _active = true, bool _addComponent = false) where T : UIBase
        {
            if (null == uiParent)
            {
                Debug.LogError("[UI] parent isn't exists!");
                // Debug.Break pauses the editor so the error can be inspected.
                Debug.Break();
                return default(T);
            }

            // The as cast makes go null if the instantiated object is not a GameObject, and the
            // next check catches that.
            GameObject go = Object.Instantiate(uiResc.Named(typeof(T)).GetObject()) as GameObject;
            if( null == go )
            {
                Debug.LogError("[UI] object instant is failed!");
                Debug.Break();
                return default(T);
            }

            T component = go.GetComponent<T>();
            if( null == component )
            {
                // Without _addComponent, a prefab that lacks T is treated as an error.
                if (_addComponent)
                {
                    component = go.AddComponent<T>();
                }
            }

            if (null == component)
            {
                Debug.LogError("[UI] component isn't exists!");
                Debug.Break();
                return default(T);
            }

            if (false == GameObjectUtil.IsParentObject(uiParent, go))
            {
                GameObjectUtil.AttachObject_UGUI(uiParent, go);
            }

            // Init runs after parenting and before the requested active state is applied.
            component.Init();
            component.SetActive(_active);

            return component;
        }
}
