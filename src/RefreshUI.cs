/*
 * Keeps refresh callbacks grouped by an int key, each tagged with a UID. Static Add appends a
 * callback, Refresh runs all callbacks for a key or the first one matching a UID, and Remove drops
 * entries. Initialize must be called on the singleton before any static method, because dics is
 * null until then and is set back to null by Destroy.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 刷新界面
/// </summary>
public partial class RefreshUI : Singleton<RefreshUI>
{
    /// <summary>
    /// Each key maps to its callbacks in registration order; duplicate UIDs and duplicate actions
    /// are allowed.
    /// </summary>
    Dictionary<int, List<RefreshUIData>> dics;

    public RefreshUI()
    {

    }

    public void Initialize()
    {
        dics = new Dictionary<int, List<RefreshUIData>>();
    }

    public void Clear()
    {
        foreach (KeyValuePair<int, List<RefreshUIData>> _value in dics)
        {
            _value.Value.Clear();
        }
        dics.Clear();
    }

    public void Destroy()
    {
        Clear();
        dics = null;
    }

    public class RefreshUIData
    {
        public int UID;
        public Action action;

        public RefreshUIData(int UID, Action action)
        {
            this.UID = UID;
            this.action = action;
        }

        /// <summary>
        /// A null action is skipped rather than invoked.
        /// </summary>
        public void Action()
        {
            if(action != null)
            {
                action();
            }
        }
    }

    /// <summary>
    /// 设置界面刷新函数，并打上刷新标签
    /// </summary>
    /// <param name="action">刷新方法</param>
    /// <param name="key">文件标签，用于刷新文件时使用</param>
    /// <param name="UID">唯一标示，可以为该文件下的标示符，如列表物件的id</param>
    public static void Add(Action action, int key, int UID = 0)
    {
        // The list for a key is created the first time that key is used.
        List<RefreshUIData> _list = null;
        if (Singleton<RefreshUI>.Inst.dics.TryGetValue(key, out _list))
        {
            _list.Add(new RefreshUIData(UID, action));
        }
        else
        {
            _list = new List<RefreshUIData>();
            _list.Add(new RefreshUIData(UID, action));
            Singleton<RefreshUI>.Inst.dics.Add(key, _list);
        }
    }


    /// <summary>
    /// 刷新
    /// </summary>
    /// <param name="key">文件标签</param>
    public static void Refresh(int key)
    {
        if (Singleton<RefreshUI>.Inst.dics.ContainsKey(key))
        {
            // Count is re-read on every pass, so callbacks added under this key during a refresh
            // also run in that refresh.
            for (int i = 0; i < Singleton<RefreshUI>.Inst.dics[key].Count; i++)
            {
                Singleton<RefreshUI>.Inst.dics[key][i].Action();
            }
        }
    }

    /// <summary>
    /// 刷新
    /// </summary>
    /// <param name="key">文件标签</param>
    /// <param name="UID">唯一标示符，prefab的话可以为唯一id</param>
    public static void Refresh(int key, int UID)
    {
        if (Singleton<RefreshUI>.Inst.dics.ContainsKey(key))
        {
            for (int i = 0; i < Singleton<RefreshUI>.Inst.dics[key].Count; i++)
            {
                // Only the first entry whose UID matches runs, even if several share that UID.
                if (Singleton<RefreshUI>.Inst.dics[key][i].UID == UID)
                {
                    Singleton<RefreshUI>.Inst.dics[key][i].Action();
                    return;
                }
            }
        }
    }

    /// <summary>
    /// 移除
    /// </summary>
    /// <param name="key"></param>
    public static void Remove(int key)
    {
        if (Singleton<RefreshUI>.Inst.dics.ContainsKey(key))
        {
            // The key's list is cleared before the key is removed from the dictionary.
            Singleton<RefreshUI>.Inst.dics[key].Clear();
            Singleton<RefreshUI>.Inst.dics.Remove(key);
        }
    }

    /// <summary>
    /// 移除
    /// </summary>
    /// <param name="key"></param>
    /// <param name="UID"></param>
    public static void Remove(int key, int UID)
    {
        if (Singleton<RefreshUI>.Inst.dics.ContainsKey(key))
        {
            for (int i = 0; i < Singleton<RefreshUI>.Inst.dics[key].Count; i++)
            {
                if (Singleton<RefreshUI>.Inst.dics[key][i].UID == UID)
                {
                    // Only the first match is removed. A list left empty stays in the dictionary
                    // under its key.
                    Singleton<RefreshUI>.Inst.dics[key].RemoveAt(i);
                    return;
                }
            }
        }
    }

}
