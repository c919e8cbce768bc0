/*
 * Runs the second-team storage sub-scene. Enter shows the top bar, activates
 * TeamManageStorageSceneUI, wires its five callbacks and applies it. Exit resets setInfo, then
 * clears and hides the UI. The UI only raises events; this class checks them against
 * MyClubManager's roster, shows refusal messages and sends requests through sceneProtocol. Storage
 * extension asks for confirmation with a price taken from the table, and moves in either direction
 * are checked against remaining space before anything is sent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

using Manage;

public class TeamManageStorageScene : MyClubSubScene, IScene
{
    public TeamManageStorageSceneUI subSceneUI      { get; private set; }
    //============================================================================
    public TeamManageSetInfo setInfo                { get; private set; }
    /// <summary>
    /// Read from the singleton on each access rather than cached, so it reflects the roster at the
    /// time of the call.
    /// </summary>
    public Roster roster                            { get { return Singleton<MyClubManager>.Inst.roster; } }
    //============================================================================
    public TeamManageStorageScene(MyClubScene root, Type type, bool bRootScene, bool bBackScene) : 
        base(root, type, bRootScene, bBackScene)
    {
        setInfo = new TeamManageSetInfo();
    }

    //============================================================================
    public override void Enter()
    {
        base.Enter();

        MainTopUI.Active(930003, null, null);

        // The callbacks are assigned before Apply, so they are already in place once the panel is
        // filled.
        subSceneUI = sceneUI.ActiveSubSceneUI<TeamManageStorageSceneUI>(MyClubSceneUI.UIType.TeamManageStorage, true);
        if (null != subSceneUI)
        {
            subSceneUI.onStorageExtend  = OnStorageExtend;
            subSceneUI.onToInven        = OnToInven;
            subSceneUI.onOpenRegistBox  = OnOpenRegistBox;
            subSceneUI.onClickStaff     = OnClickStaff;
            subSceneUI.onClickTab       = OnClickTab;
            Apply();
        }
        return;
    }

    public override void Exit()
    {
        setInfo.Reset();
        if (null != subSceneUI) subSceneUI.Clear();
        sceneUI.InactiveSubSceneUI<TeamManageStorageSceneUI>(MyClubSceneUI.UIType.TeamManageStorage);
        
        base.Exit();
    }

    public override bool Back()
    {
        return false;
    }

    public bool OnBack()
    {
        // Going back from this scene loads the main menu and reports the back press as handled.
        AppScene.Load(SceneType.MainMenuScene);

        return true;
    }

    public bool OnMove(int subScene, int subTab)
    {
        return false;
    }

    public void Apply()
    {
        if (null != subSceneUI)
        {
            subSceneUI.Apply();
        }
        return;
    }

    public void Refresh()
    {
        if (null != subSceneUI)
        {
            subSceneUI.Refresh();
        }

        return;
    }
    
    public override void Adjust()
    {
        if (null != subSceneUI)
        {
            subSceneUI.Refresh();
        }
    }

    //============================================================================
    private void OnStorageExtend()
    {
        // The row fetched with key 1 supplies the price, the step size and the cap; if it is
        // missing, nothing happens.
        MyClubInventoryData info = MyClubInventoryTBL.GetData(1);
        if (info == null)
            return;

        int currentCount = roster.storageMaxCount;
        // Example: 20 slots with extensionCount 5 gives 25; if the row's maxCount is 25 or less,
        // the extension is refused with a message.
        int maxCount = currentCount + info.extensionCount;

        // -1 marks a currency that is not used; when moveType is neither Gold nor Cash, priceSTR
        // stays null in the message.
        long goldValue = info.moneyType != MoneyType.Gold ? -1 : info.moneyValue;
        long cashValue = info.moneyType != MoneyType.Cash ? -1 : info.moneyValue;

        if (info.maxCount <= maxCount)
        {
            MessageBoxUI.Open(MsgType.Ok, 930063);
            return;
        }
        
        string priceSTR = null;
        if (goldValue > -1)
            priceSTR = Items.Utility.GetItemNameWithCount(ItemTBL.goldTID, goldValue);

        if (cashValue > -1)
            priceSTR = Items.Utility.GetItemNameWithCount(ItemTBL.cashTID, cashValue);

        string message = Utility.GetStringFormat(930019, priceSTR, currentCount, maxCount);
        MessageBoxUI.Open(MsgType.OkCancel, (msgID) =>  { 
            if (msgID == MsgID.Ok)
            {   //확인버튼 처리
                // The request carries the slot count from before the extension.
                sceneProtocol.OnSend_R_MYCLUB_FARM_EXTEND(currentCount);
            }}, message);
    }

    private void OnToInven(SecondLineupUI.SetInfo setInfo)
    {
        int selectCount = setInfo.selectedList.Count;
        if (selectCount <= 0)
        {
            MessageBoxUI.Open(MsgType.Ok, 930025);
            return;
        }

        // Example: with 2 free inventory slots and 3 selected players, the message opens with 2
        // and nothing is sent.
        int remainCount = setInfo.teamRoster.remainInvenCount;
        if (remainCount < selectCount)
        {
            MessageBoxUI.Open(MsgType.Ok, Utility.GetStringFormat(930026, remainCount));
            return;
        }

        sceneProtocol.OnSend_R_MYCLUB_FARM_REGIST_CANCEL(setInfo.selectedList);
        // The selection is emptied right after sending, so the next Refresh shows no players
        // picked.
        setInfo.selectedList.Clear();
    }

    private void OnOpenRegistBox()
    {
        // With no players in the inventory, the picker is not opened.
        if (roster.invenCount <= 0)
        {
            MessageBoxUI.Open(MsgType.Ok, 930081);
            return;
        }


        SmallCardListBoxUI.SetInfo info = SmallCardListBoxUI.GetSetInfo();
        if (info != null)
        {
            info.Reset();
            info.titleNo = 930089; //'보관함 넣기'
            info.okNo = 930090; //'넣기'
            info.errorTitleNo = 930062; // '실패'
            info.errorMsgNo = 930098; // '선수카드가 부족합니다'
            info.countMsgNo = 930091; //'최대 %1 명'
            info.emptyMsgNo = 930538;
            info.isSortDesc = true;
            info.onIsSelectable = IsRegistBoxSelectCard;
            info.onOk = OnRegistStorage;
            // The picker may take at most as many cards as storage has free slots.
            info.selectCount = roster.remainStorageCount;

            //중복선수 거르기
            List<PlayerBase> pList = Singleton<MyClubManager>.Inst.roster.GetInvenPlayers();
            List<PlayerBase> rList = new List<PlayerBase>();

            if (pList != null)
            {
                for (int i = 0; i < pList.Count; ++i)
                {
                    // Players for whom roster.IsDuplicate is true are left out of the list;
                    // IsRegistBoxSelectCard repeats the same test when a card is picked.
                    if (roster.IsDuplicate(pList[i].playerTID) == false)
                    {
                        rList.Add(pList[i]);
                    }
                }
            }
            
            info.lstPlayerBase = rList;
        }

        SmallCardListBoxUI.Open(info);
    }

    private bool IsRegistBoxSelectCard(PlayerBase playerBase)
    {
        if (playerBase == null)
            return false;

        bool isDup = Singleton<MyClubManager>.Inst.roster.IsDuplicate(playerBase.playerTID);
        if (isDup == true)
        {
            MessageBoxUI.Open(MsgType.Ok, 930352); // '2군선수로 등록할 수 없는 선수입니다'
            return false;
        }
        
        return true;
    }

    private void OnRegistStorage(List<PlayerBase> selectList)
    {
        int selectCount = selectList.Count;

        if (selectCount <= 0)
        {
            MessageBoxUI.Open(MsgType.Ok, 930023);
            return;
        }

        Roster roster = Singleton<MyClubManager>.Inst.roster;
        // Checks against remainStorageCount as read now, not against the value that was handed to
        // the picker.
        int remainCount = roster.remainStorageCount;
        if (remainCount < selectCount)
        {
            MessageBoxUI.Open(MsgType.Ok, Utility.GetStringFormat(930024, remainCount));
            return;
        }

        sceneProtocol.OnSend_R_MYCLUB_FARM_REGIST(selectList);
        // Empties the list handed back by the picker once the request is sent.
        selectList.Clear();
    }

    private void OnClickStaff()
    {
        MessageBoxUI.Open(MsgType.OkCancel, (msgID) =>  { 
            if (msgID == MsgID.Ok)
            {   //확인버튼 처리
                // After confirmation, switches to the staff sub-scene; Cancel leaves the scene as
                // it is.
                scene.ChangeSubScene(Type.TeamManageStaff, false);
            }}, Utility.GetString(930035), Utility.GetString(930036));
    }

    private void OnClickTab(MyClubSubScene.Type type)
    {
        scene.ChangeSubScene(type, false);
    }
}
