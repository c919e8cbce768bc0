/*
 * Shows a ranked list of hall-of-fame records using a fixed pool of row widgets and a sub-category
 * filter dropdown. Init creates maxItemCount hidden rows once. Apply stores the record list,
 * rebuilds the dropdown options with an extra first entry and fills the rows. The Refresh
 * overloads refill the rows from the stored list or a new one for a record type and reset the
 * scroll position. Rows are reused, not recreated, so each refill activates the rows it fills and
 * hides the rest. Detail requests and filter changes leave through onPopupDetail and
 * onChangedFilterDropdown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class HofListUI : UIBase
{
    public class SetInfo
    {
        public int maxItemCount;
    }

    [SerializeField]
    private Unit.UnitScrollRectUI unitScollRect;
    [SerializeField]
    private Dropdown dropdown_Filter;
    [SerializeField]
    private Sprite[] sprite_ItemInnerBgs;

    /// <summary>
    /// Last list passed to Apply or to the two-argument Refresh; the one-argument Refresh reuses
    /// it.
    /// </summary>
    private HofItemList hofItemList;

    /// <summary>
    /// Fixed row pool sized in Init and reused by every refill.
    /// </summary>
    private HofListItemUI[] itemUIs;

    private SetInfo setInfo;

	public System.Action<int> onPopupDetail = null;
    public System.Action<int> onChangedFilterDropdown = null;
    public void Init(int maxItemCount)
    {
        base.Init();

        setInfo = this.setInfo;

        if (null != unitScollRect)
        {
            unitScollRect.Init();
        }

        InitItems(maxItemCount);
    }

    private void InitItems(int count)
    {
        if (null == unitScollRect)
            return;

        // RemoveAll clears the earlier rows first, so calling Init again replaces the pool instead
        // of adding to it.
        unitScollRect.RemoveAll();
        itemUIs = new HofListItemUI[count];

        for (int i = 0; i < count; ++i)
        {
            itemUIs[i] = unitScollRect.AddItem<HofListItemUI>();
            itemUIs[i].SetActive(false);
        }
    }

    public void Apply(HofItemList hofItemList, Hof.RecordType recordType, List<string> subCategoryStrings)
    {
        if (null == unitScollRect || hofItemList == null)
            return;

        this.hofItemList = hofItemList;

        if (null != dropdown_Filter)
        {
            dropdown_Filter.ClearOptions();
            // Listeners are removed before adding, so repeated Apply calls do not register the
            // handler more than once.
            dropdown_Filter.onValueChanged.RemoveAllListeners();
            dropdown_Filter.onValueChanged.AddListener(OnChangedFilterDropdown);
            
            // The entry is inserted into the caller's own list, so the caller's subCategoryStrings
            // grows by one on each Apply.
            subCategoryStrings.Insert(0, Manage.Utility.GetString(990982)); //전체
            dropdown_Filter.AddOptions(subCategoryStrings);
            // The dropdown starts on the entry inserted above.
            dropdown_Filter.value = 0;
        }

        Refresh(recordType);
    }
    public void Refresh(Hof.RecordType recordType)
    {
        if (null == unitScollRect || hofItemList == null)
            return;
        RefreshHofItems(hofItemList, recordType);
        unitScollRect.ResetPosition();
    }
    public void Refresh(HofItemList hofItemList, Hof.RecordType recordType)
    {
        if (null == unitScollRect || hofItemList == null)
            return;

        this.hofItemList = hofItemList;

        RefreshHofItems(hofItemList, recordType);
        unitScollRect.ResetPosition();
    }

    public void ResetItems()
    {
        // Hides every row without clearing its contents. itemUIs is read directly, so Init must
        // have run.
        for (int i = 0; i < itemUIs.Length; ++i)
        {
            if (null != itemUIs[i])
            {
                UIUtil.SetActive(itemUIs[i], false);
            }
        }
    }

    private void RefreshHofItems( HofItemList hofItemList, Hof.RecordType recordType)
    {
        if (hofItemList == null)
            return;

        int itemIndex = 0;
        // Rows are filled up to the shorter of the record count and the pool size. A null record
        // leaves its row untouched but still advances the index.
        for (; itemIndex < hofItemList.Count && itemIndex < itemUIs.Length; ++itemIndex)
        {
            if (hofItemList[itemIndex] != null)
            {
                HofListItemUI.SetInfo hofItemInfo = new HofListItemUI.SetInfo();

                hofItemInfo.title        = hofItemList[itemIndex].title;
                hofItemInfo.subTitle     = hofItemList[itemIndex].subTitle;
                hofItemInfo.accountLevelString = Manage.Utility.GetStringFormat(991033, UserLevelTBL.GetData(hofItemList[itemIndex].accountExp).level);
                hofItemInfo.accountName  = hofItemList[itemIndex].accountName;
                hofItemInfo.accountID    = hofItemList[itemIndex].accountID;
                hofItemInfo.record       = hofItemList[itemIndex].record;
                // PrevSeason shows the player's season record; every other record type shows the
                // total record.
                hofItemInfo.myRecord     = recordType == Hof.RecordType.PrevSeason ? hofItemList[itemIndex].mySeasonRecord : hofItemList[itemIndex].myTotalRecord;
                // positionType is used one-based here: positionType 1 selects
                // sprite_ItemInnerBgs[0], and 2 selects [1].
                hofItemInfo.innerBg      = sprite_ItemInnerBgs[(int)hofItemList[itemIndex].positionType-1];
                hofItemInfo.emblemTID = hofItemList[itemIndex].emblemTID;
                hofItemInfo.subCategoryID = hofItemList[itemIndex].subCategory;

                hofItemInfo.onPopupDetail = onPopupDetail;

                 // Records past itemUIs.Length are not shown; the loop stops at the row count.
                 if(null != itemUIs[itemIndex])
                {
                    itemUIs[itemIndex].Apply(hofItemInfo);
                    // SetActive is called only for rows that are currently inactive.
                    if (!itemUIs[itemIndex].isActive)
                    { 
                        itemUIs[itemIndex].SetActive(true);
                    }
                }
            }
        }

        // Rows after the last filled index are hidden, so entries from a longer earlier list do
        // not remain.
        for (; itemIndex < itemUIs.Length; ++itemIndex)
        {
            itemUIs[itemIndex].SetActive(false);
        }
    }

    public void OnChangedFilterDropdown(int index)
    {
        if (null != onChangedFilterDropdown) {
            // The index is shifted down by one to skip the inserted first entry, so that entry
            // reports -1 and the first sub-category reports 0.
            onChangedFilterDropdown(index-1);
        }
    }
}
