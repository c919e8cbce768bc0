/*
 * Fills a lineup-change attribute panel for one player: a title chosen by roster type, one
 * personality item and a row of attribute items. Each item receives a TID, and a TID of 0 makes it
 * show its empty state.
 */
using UnityEngine;
using UnityEngine.UI;

public class LineupChangeAttributeUI : UIBase {
    [SerializeField]
    private LineupChangeAttributeItem uiCharacteric = null;
    [SerializeField]
    private LineupChangeAttributeItem[] uiItems = null;
    [SerializeField]
    private Text text_Title = null;

    /// <summary>
    /// UI 초기화.
    /// </summary>
    public void Apply(PlayerBase playerBase) {
        // 보통 이 케이스는 보관함에서 들어옴.(로스터가 -1이다.)
        ApplyTitle((RosterType)playerBase.rosterNO);

        // playerBase must be non-null on entry, because ApplyTitle reads rosterNO before the null
        // checks below.
        ApplyCharacteric(playerBase);
        ApplyAttibutes(playerBase);
    }

    /// <summary>
    /// 제목.
    /// </summary>
    private void ApplyTitle(RosterType rosterType) {
        // Roster values other than Inven, Lineup and Storage leave the title text as it was.
        switch (rosterType) {
            case RosterType.Inven: {
                UIUtil.SetText(text_Title, 990131);
                } break;
            case RosterType.Lineup: {
                UIUtil.SetText(text_Title, 990129);
                } break;
            case RosterType.Storage: {
                UIUtil.SetText(text_Title, 990130);
                } break;
        }
    }

    /// <summary>
    /// 성격.
    /// </summary>
    private void ApplyCharacteric(PlayerBase playerBase) {
        for (int i = 0; i < 3; ++ i) {
            int TID = 0;
            if (null != playerBase) {
                TID = playerBase.playerData.tendency[i];
            }
            if (null != uiCharacteric) {
                // Passing false makes the item use the personality table and its empty text.
                uiCharacteric.Apply(TID, false);
            }
            break;
        }
    }

    /// <summary>
    /// 어트리뷰트.
    /// </summary>
    private void ApplyAttibutes(PlayerBase playerBase) {
        if (null == uiItems) {
            return;
        }
        for (int i = 0; i < uiItems.Length; ++ i) {
            int TID = 0;
            // A slot at or past attribute.maxCount, or one with any missing link in this chain,
            // gets TID 0 and shows empty.
            if (null != playerBase && null != playerBase.myClubInfo && null != playerBase.myClubInfo.attribute && playerBase.myClubInfo.attribute.maxCount > i) {
                TID = playerBase.myClubInfo.attribute[i].tID;
            }
            if (null != uiItems[i]) {
                uiItems[i].Apply(TID);
            }
        }
    }
}
