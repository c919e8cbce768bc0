/*
 * Builds a row of tabs from a GameObjectPool under the content object and highlights the chosen
 * tab. Tabs come either from the inspector's Tab list in Init or from caller-supplied SetInfo
 * entries in Apply, and each tab's click comes back into Select(int) with its index. Select moves
 * the highlight from the previously selected tab to the new one, raises onSelect and records the
 * index in selected. Init must run first because it fetches and initializes the pool.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Manage;

namespace Unit
{
    [RequireComponent(typeof(GameObjectPool))]
    public class UnitTabListUI : UIBase
    {
        [SerializeField]
        private Tab[] tabUIInfos = null;
        [Space(10.0f)]
        [SerializeField]
        private GameObject content = null;

        private UnitTabUI[] tabUIs = null;
        private UnitTabUI tabUIPrefab = null;
        /// <summary>
        /// The tab currently highlighted; Select compares against it to ignore repeat clicks and to
        /// know which tab to unhighlight.
        /// </summary>
        private UnitTabUI prevRootCategoryUI = null;

        private GameObjectPool gameObjectPool = null;
        /// <summary>
        /// Last index passed through Select(int) after its same-tab check; Apply() does not change
        /// it.
        /// </summary>
        public int selected
        {
            get;
            private set;
        }

        /// <summary>
        /// Inspector data for one tab built in Init: a title string ID resolved through
        /// Utility.GetString, and an icon.
        /// </summary>
        [System.Serializable]
        public class Tab
        {
            public int titleStringTID;
            public Sprite sprite;
        }
        public System.Action<int> onSelect;

        public override void Init()
        {
            base.Init();

            gameObjectPool = this.GetComponent<GameObjectPool>();
            gameObjectPool.Init();

            tabUIs = new UnitTabUI[tabUIInfos.Length];
            for (int i = 0; i < tabUIInfos.Length; i++)
            {
                // Each tab is taken from the pool as a child of content, in the same order as
                // tabUIInfos, so array index and tab index match.
                tabUIs[i] = gameObjectPool.AddChild<UnitTabUI>(content);
                
                UnitTabUI.SetInfo setInfo = new UnitTabUI.SetInfo();
                setInfo.index = i;
                setInfo.onSelect = Select;
                setInfo.title = Utility.GetString(tabUIInfos[i].titleStringTID);
                setInfo.sprite_Icon = tabUIInfos[i].sprite;

                if (null != tabUIs[i])
                {
                    tabUIs[i].Apply(setInfo);
                }
            }
        }

        /// <summary>
        /// 전달 받은 Info를 기반으로 버튼을 생성해주는 함수이다.
        /// 기존의 TabUIManager와 같이 색을 바꾸며 변경되도록 Select 가 강제 설정 되어 있으니, 다른 기능을 사용하려면 신규 TabUIManager10 을 생성해주길 바란다.
        /// </summary>
        /// <param name="tooperTabUISetInfos"></param>
        /// <param name="startIndex"></param>
        public void Apply(List<UnitTabUI.SetInfo> tooperTabUISetInfos, int startIndex)
        {
            // Null이거나 Length값이 0이면 Return
            if (null == tooperTabUISetInfos || 0 == tooperTabUISetInfos.Count)
            {
                return;
            }

            // Replaces the tab array, so afterwards Select reaches only tabs created from this
            // list; a null entry leaves a null slot.
            tabUIs = new UnitTabUI[tooperTabUISetInfos.Count];
            for (int i = 0; i < tooperTabUISetInfos.Count; i++)
            {
                if (tooperTabUISetInfos[i] != null)
                {
                    //강제 셋팅 설정
                    tooperTabUISetInfos[i].onSelect = Select;

                    //버튼 생성
                    tabUIs[i] = gameObjectPool.AddChild<UnitTabUI>(content);
                    if (null != tabUIs[i])
                    {
                        tabUIs[i].Apply(tooperTabUISetInfos[i]);
                    }
                }
            }

            //카테고리 초기화
            prevRootCategoryUI = null;

            //index 기반으로 선택
            if (null != tabUIs[startIndex])
            {
                // startIndex is used without a range check, so it must lie within the list.
                tabUIs[startIndex].Select(true);
                prevRootCategoryUI = tabUIs[startIndex];
            }
        }

        public void Apply()
        {
            // Highlights the first tab and unhighlights the rest directly, without raising
            // onSelect or updating selected; since the first tab becomes prevRootCategoryUI, a
            // following Select(0) returns early.
            if (Utility.IsVaildArrayIndex<UnitTabUI>(tabUIs, 0))
            {
                tabUIs[0].Select(true);
                prevRootCategoryUI = tabUIs[0];
            }

            for (int i = 1; i < tabUIs.Length; i++)
            {
                if (null != tabUIs[i])
                {
                    tabUIs[i].Select(false);
                }
            }
        }

        public void Select(int index)
        {
            if (Utility.IsVaildArrayIndex<UnitTabUI>(tabUIs, index))
            {
                // Selecting the tab that is already highlighted is ignored, so onSelect fires only
                // on a change.
                if (prevRootCategoryUI == tabUIs[index])
                {
                    return;
                }
            }

            // The highlight moves only when an onSelect listener is set; selected is still updated
            // either way.
            if (null != onSelect)
            {
                if (null != tabUIs[index])
                {
                    if (null != prevRootCategoryUI)
                    {
                        prevRootCategoryUI.Select(false);
                    }
                    prevRootCategoryUI = tabUIs[index];
                    tabUIs[index].Select(true);

                    if (null != onSelect)
                    {
                        onSelect(index);
                    }
                }
            }
            selected = index;
        }
    }

    public class UnitTabUI : UIBase
    {
        /// <summary>
        /// Values that UnitTabUI.Apply shows; index is what OnSelect passes back, and notiSwitch
        /// toggles the notification icon.
        /// </summary>
        public class SetInfo
        {
            public int index;
            public string title;
            public bool notiSwitch;
            public Sprite sprite_Icon;
            public System.Action<int> onSelect;
        }

        [SerializeField]
        private Text text_Title = null;
        [SerializeField]
        private GameObject go_NotiIcon = null;    
        [SerializeField]
        private ColorSetter colorSetter = null;

        [SerializeField]
        private ColorSetter.State offColorState = ColorSetter.State.None;
        [SerializeField]
        private ColorSetter.State onColorState = ColorSetter.State.None;

        [SerializeField]
        private Image image_Icon = null;


        private SetInfo setInfo;

        public void Apply(SetInfo setInfo)
        {
            this.setInfo = setInfo;

            UIUtil.SetText(text_Title, setInfo.title);
            UIUtil.SetActive(go_NotiIcon, setInfo.notiSwitch);

            if (null != image_Icon)
            {
                image_Icon.sprite = setInfo.sprite_Icon;
            }
            

            // Every applied tab starts unselected; the list decides afterwards which one to
            // highlight.
            Select(false);
        }

        public void Select(bool select)
        {
            if (null != colorSetter)
            {
                colorSetter.SetColor(select ? onColorState : offColorState);
            }
        }

        /// <summary>
        /// Reports this tab's index through the stored callback; it reads setInfo, so Apply must
        /// have run before a click arrives.
        /// </summary>
        public void OnSelect()
        {
            if (null != setInfo.onSelect)
            {
                setInfo.onSelect(setInfo.index);
            }
        }
    }
}
