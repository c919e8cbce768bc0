/*
 * Runs delayed or repeating callbacks tagged by type. AddAction wraps each callback in an Action
 * whose ActionTimer is advanced by OnUpdate. When the timer fires, the Action reports back to
 * OnAction, which runs the callback and drops the entry once it is expired and not repeating.
 * Initialize must run first, since AddAction does nothing while the list is null.
 */
using System;
using System.Collections.Generic;

public class ReserveProcessingTimer : Singleton<ReserveProcessingTimer>
{
    public enum Type
    {
        User_Emblem,
        User_Skin,

        Max
    }

    public class Action
    {
        public Type type;
        public System.Action<Action> onExpire { get; private set; }
        public System.Action onAction { get; private set; }
        private ActionTimer timer;
        public bool isRepeat
        {
            get { return null != timer && timer.isRepeat; }
        }
        public bool isExpire
        {
            get { return null != timer && timer.isExpire; }
        }

        public Action(Type type, int expireSec, System.Action action, System.Action<Action> onExpire, bool isRepeat)
        {
            this.type = type;
            this.onAction = action;
            this.onExpire = onExpire;
            // The timer calls OnAction, which passes this Action to the owner's expiry handler.
            timer = new ActionTimer(expireSec, OnAction, isRepeat);
        }

        public void Update()
        {
            if (null != timer)
            {
                timer.Action();
            }
        }

        public void OnAction()
        {
            if (null != onExpire)
            {
                onExpire(this);
            }
        }
    }

    private List<Action> actions;

    public ReserveProcessingTimer() { }

    public void Initialize()
    {
        if(null == actions)
        {
            actions = new List<Action>();
        }
        // When the list already exists, clearing drops any actions left from an earlier run.
        actions.Clear();
    }

    public void Destroy()
    {
        actions.Clear();
    }

    public void OnUpdate()
    {
        if (null == actions || actions.Count < 1)
        {
            return;
        }
        for (int i = 0; i < actions.Count; i++)
        {
            actions[i].Update();
        }
    }

    void OnAction(Action expireAction)
    {
        if (null != expireAction.onAction)
        {
            expireAction.onAction();
        }

        // Repeating entries stay in the list. One-shot entries leave only after their timer
        // reports expiry.
        if (!expireAction.isRepeat && expireAction.isExpire)
        {
            actions.Remove(expireAction);
        }
    }

    public void AddAction(Type type, int expireSec, System.Action action, bool isRepeat = false)
    {
        if(null != actions)
        {
            actions.Add(new Action(type, expireSec, action, OnAction, isRepeat));
        }
    }

    public void RemoveAction(Type type)
    {
        if (null == actions)
        {
            return;
        }
        for (int i = 0; i < actions.Count; i++)
        {
            if (actions[i].type == type)
            {
                actions.Remove(actions[i]);
                // Steps back so the element shifted into slot i is checked too. With matches at 0
                // and 1, both are removed.
                i--;
            }
        }
    }
}
