/*
 * Builds the shop's row of kind tabs from pooled item objects, one per kind table entry in sort
 * order. Apply rebuilds the row and marks the tab matching kindTID. A tab click routes through
 * OnSelectTab, which updates the highlight and forwards the kind to onSelectTab.
 */
using System;
using System.Collections.Generic;
using ShopBox;
using UnityEngine;

public class ShopMainTabUI : UIBase
{
    [SerializeField]
    private GameObject goPrefab;
    [SerializeField]
    private GameObject goLayout;

    private GameObjectPool goPool;

    private List<ShopMainTabItemUI> itemList;

    public Action<int> onSelectTab;

    public void Apply(int kindTID = 1)
    {
        this.MakeGameObjectPool();

        // Empties itemList before rebuilding so it holds only the tabs added below.
        this.ResetGameObjectPool();

        List<ShopKindData> list = ShopKindTBL.GetList();
        if (null == list)
            return;

        list.Sort(ShopKindData.CompareByOrder);

        // This is the index of the final tab, whose separator is hidden; with 3 kinds only index 2
        // gets true.
        var cnt = list.Count - 1;
        for (int i = 0; i < list.Count; ++i) 
        {
            ShopMainTabItemUI element = this.goPool.AddChild<ShopMainTabItemUI>(this.goLayout);
            if (null != element)
            {
                element.Apply(list[i], cnt != i ? false : true);
                element.onSelectTab = OnSelectTab;
                itemList.Add(element);
            }
        }

        for (int i = 0; i < itemList.Count; ++i)
        {
            // If no kind matches kindTID, every tab stays unselected.
            itemList[i].SetSelect(itemList[i].kindTID == kindTID);
        }
    }

    private void MakeGameObjectPool()
    {
        if (null == goPool)
        {
            goPool = GameObjectPool.MakeComponent(this.gameObject, this.goPrefab, 4, 1);
        }

        if (null == itemList)
            itemList = new List<ShopMainTabItemUI>();
    }

    private void ResetGameObjectPool()
    {
        if (null != this.goPool) this.goPool.Remove(this.goLayout);
        if (null != itemList) itemList.Clear();
    }

    public void OnSelectTab(int kindTID)
    {
        for (int i = 0; i < itemList.Count; ++i)
        {
            itemList[i].SetSelect(itemList[i].kindTID == kindTID);
        }

        if (null != this.onSelectTab) this.onSelectTab(kindTID);
    }
}
