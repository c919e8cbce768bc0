/*
 * Shows a reward popup made of a fixed set of item slots. A caller fills a SetInfo with reward
 * items, a name style and an effect type, and passes it to Apply. The state calls then drive the
 * panel: Enter shows it and starts each slot's animation, and Exit hides it. Each ItemUI slot
 * binds one item and plays the clip that matches the effect type. A touch is passed on through
 * onClickTouch only after at least one shown slot has finished animating.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using Lorrotix.UI;
using Unit;

public class RewardItemUI : UIBase, IState
{
    public class SetInfo
    {
        public int titleID;
        public int descID;

        public string title;
        public string desc;

        public List<ItemUnitEx> lst;

        public UnitItemUI.NameType nameType;
        public RewardEffectBoxUI.Type type;

        public string stateDesc;

        public List<string> playItemDesc;
        public List<string> notPlayItemDesc;
        /// <summary>
        /// Starts with an empty item list and empty text, so a new instance is not valid until Add
        /// is called.
        /// </summary>
        public SetInfo()
        {
            if(null == lst)
            {
                lst = new List<ItemUnitEx>();
            }
            lst.Clear();

            nameType = UnitItemUI.NameType.NAME;
            type= RewardEffectBoxUI.Type.None;
            titleID = 0;
            descID = 0;

            title = string.Empty;
            desc = string.Empty;
            stateDesc = string.Empty;
            playItemDesc = new List<string>();
            notPlayItemDesc = new List<string>();
		}

        public bool isVaild
        {
            get
            {
                // A SetInfo counts as valid only when it holds at least one item; the text fields
                // are not checked.
                return (null != lst && 0 < lst.Count);
            }
        }
        public void Clear()
        {
            lst.Clear();

            nameType = UnitItemUI.NameType.NAME;
            type = RewardEffectBoxUI.Type.None;

            titleID = 0;
            descID = 0;

            title = string.Empty;
            desc = string.Empty;
            stateDesc = string.Empty;

            if (null != playItemDesc)
            {
                playItemDesc.Clear();
            }
            if (null != notPlayItemDesc)
            {
                notPlayItemDesc.Clear();
            }
        }

        public void Add(ItemUnitEx item)
        {
            lst.Add(item);
        }
    }

    [System.Serializable]
    public class ItemUI
    {
		public UnitItemUI uiItem;

		public GameObject go_This;
		public Animation anim;

        RewardEffectBoxUI.Type type;
        /// <summary>
        /// Stores the effect type before binding the item, so that OnPlayAnim can later pick the
        /// matching clip.
        /// </summary>
        public void Apply(ItemUnitEx item, UnitItemUI.NameType nameType, RewardEffectBoxUI.Type type)
        {
            this.type = type;

            SetItem(item, nameType);
        }

        public bool OnPlayAnim()
        {
            if (null == anim)
            {
                return false;
            }

            if(!go_This.activeSelf)
            {
                anim.enabled = false;
                return false;
            }

            anim.enabled = true;

            // Rewind resets the clip so that a repeated Enter starts again from the first frame.
            // For effect types other than the two below, the component is enabled but no clip is
            // played, and true is still returned.
            anim.Rewind();
            switch(type)
            {
                case RewardEffectBoxUI.Type.LevelUpReward : anim.Play("Eff_Mission_Levelup_Base"); break;
                case RewardEffectBoxUI.Type.MissionReward : anim.Play("Eff_Mission_Reward_Base"); break;
            }

            return true;
        }

        public bool IsPlayingEndAnim()
        {
            if(null == anim)
            {
                return false;
            }

            if(null == uiItem)
            {
                return false;
            }

            if (!anim.isActiveAndEnabled)
            {
                return false;
            }

            if (!go_This.activeSelf)
            {
                return false;
            }

            // Returns true only for a bound, enabled and shown slot whose animation has stopped,
            // so hidden slots never count as finished.
            return !anim.isPlaying;
        }
        private void SetItem(ItemUnitEx item, UnitItemUI.NameType nameType)
        {
            if (null == item)
            {
                return;
            }

            if (!item.isValid)
            {
                return;
            }

            if (null != uiItem)
            {
                uiItem.Apply(item, nameType);
            }
        }
        public void SetActive(bool isActive)
        {
            UIUtil.SetActive(go_This, isActive);
        }
    }

    [SerializeField] ItemUI[] uiItems = null;

    [SerializeField] UILabel label_RewardDesc = null;

    SetInfo setInfo;

    public System.Action<RewardEffectBoxUI.Type> onClickTouch;

    public override void Init()
    {
        base.Init();
    }

    public override void Clear()
    {
        base.Clear();
    }

    public void Enter()
    {
        SetActive(true);

        OnPlayAnimation();
    }

    public void Execute()
    { }

    public void Exit()
    {
        SetActive(false);
    }

    public void Apply(SetInfo setInfo)
    {
        // Stored first because SetList reads setInfo.type for every slot, and OnClickTouch reads
        // it later.
        this.setInfo = setInfo;

        SetList(setInfo.lst, setInfo.nameType);

        UIUtil.SetText(label_RewardDesc, 990978);
    }

    void SetList(List<ItemUnitEx> items, UnitItemUI.NameType nameType)
    {
        for(int i = 0; i < uiItems.Length; ++i)
        {
            // Slots past the item count are hidden. A null or invalid item leaves its slot in
            // whatever active state it already had. Example: with 5 slots and 3 items, slots 3 and
            // 4 are hidden.
            if(items.Count <= i)
            {
                uiItems[i].SetActive(false);

                continue;
            }

            if(null == items[i])
            {
                continue;
            }

            if(!items[i].isValid)
            {
                continue;
            }

            uiItems[i].SetActive(true);
            uiItems[i].Apply(items[i], nameType, setInfo.type);
        }
    }

    void OnPlayAnimation()
    {
        for(int i = 0; i < uiItems.Length; ++i)
        {
            uiItems[i].OnPlayAnim();
        }
    }

    public void OnClickTouch()
    {
        bool isEnd = false;
        // One finished slot is enough. If every slot is hidden or still playing, the touch is
        // ignored.
        for(int i = 0; i < uiItems.Length; ++i)
        {
            if (uiItems[i].IsPlayingEndAnim())
            {
                isEnd = true;
                break;
            }
        }

        if(isEnd)
        {
            if (null != onClickTouch)
            {
                onClickTouch(setInfo.type);
            }
        }
    }
}
