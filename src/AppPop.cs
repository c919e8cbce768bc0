/*
 * Opens, closes and fetches popups through MainUI, creating a missing one from two key-to-resource
 * tables. Open and Close both go through Get with creation on, and Open then moves the popup last
 * among its siblings.
 */
using System.Collections.Generic;
using UnityEngine;

public class AppPop : Singleton<AppPop>
{
    /// <summary>
    /// Keys are UI enum values cast to int. Entries here are activated with 920, those in
    /// underMainTop with 890.
    /// </summary>
    Dictionary<int, UIResc> avobeMainTop = new Dictionary<int, UIResc>();
    Dictionary<int, UIResc> underMainTop = new Dictionary<int, UIResc>();



    public AppPop()
    {
    }


    public void Initialize()
    {
    }

    void AddAvobe(int key, UIResc value)
    {
        // Dictionary.Add throws if the key is already present.
        avobeMainTop.Add(key, value);
    }

    void AddUnder(int key, UIResc value)
    {
        underMainTop.Add(key, value);
    }


    static public T Open<T>(UI key) where T : PopupBase
    {
        T ui = Get<T>(key, true);
        if (null != ui)
        {
            ui.Open();
            ui.transform.SetAsLastSibling();
        }
        return ui;
    }


    static public void Close<T>(UI key) where T : PopupBase
    {
        T ui = Get<T>(key, true);
        if (null != ui)
        {
            ui.Close();
        }
    }


    static public T Get<T>(UI key, bool make = false) where T : PopupBase
    {        
        T ui = MainUI.GetUI<T>(key);
        if (null == ui && make) 
        {            
            UIResc uiId = null;
            if (Inst.avobeMainTop.TryGetValue((int)key, out uiId))
            {
                ui = MainUI.ActiveUI<T>(key, uiId, 920);
            }
            // This is checked after the first table, so a key in both ends with the 890 instance.
            if (Inst.underMainTop.TryGetValue((int)key, out uiId))
            {
                ui = MainUI.ActiveUI<T>(key, uiId, 890);
            }
        }
        return ui;
    }


    
}
