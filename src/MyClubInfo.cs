/*
 * Holds one club slot's card identity together with its training progress and three skill slots,
 * with methods to copy, upgrade and reset them. Clone and CopyTo move training and slot data
 * between instances. The staff-rate and attribute setters forward to the owned Training and
 * Attributes objects.
 */
using System.Collections.Generic;

/// <summary> 캐릭터 정보 (슬롯 정보) </summary>
public class MyClubInfo
{
    public int grade;               // 0 : 1성, ...

    public int cardTID;             // 카드 테이블 인덱스
    public int cardKindTID;         // 카드 종류 인덱스

    public bool isEffHeadCoach;     // 결과 연출로 해당 정보가 출력되었는가.

    public MyClubInfo(int cardTID, int cardKindTID)
    {
        this.cardTID = cardTID;
        this.cardKindTID = cardKindTID;

        training = new MyClub.Training(cardTID, cardKindTID);
        attribute = new MyClub.Attributes();
    }

    public MyClub.Training training { get; private set; }
    public MyClub.Attributes attribute { get; private set; }

    // 데이터 복사
    public MyClubInfo Clone() 
    {
        // The copy gets new Training and Attributes objects with the same values; grade and
        // isEffHeadCoach keep their defaults.
        MyClubInfo newInfo = new MyClubInfo(cardTID, cardKindTID);
        newInfo.training.Build(training.exp, training.count);
        newInfo.training.SetStaffExpUp(training.staffExpUpRate);

        for (int i = 0; i < this.attribute.maxCount; i++)
        {
            newInfo.attribute.Build(this.attribute[i].slotIdx, this.attribute[i].tID);
        }

        return newInfo;
    }

    /// <summary>
    /// Copies the given info's training and skill slots into this instance; card TIDs and grade
    /// here are not changed.
    /// </summary>
    public void CopyTo(MyClubInfo info)
    {
        this.training.Build(info.training.exp, info.training.count);
        this.training.SetStaffExpUp(info.training.staffExpUpRate);

        for (int i = 0; i < info.attribute.maxCount; i++)
        {
            this.attribute.Build(info.attribute[i].slotIdx, info.attribute[i].tID);
        } 
    }

    // 연성
    public void OnUpgrade(int cardTID, int cardKindTID) 
    {
        this.cardTID = cardTID;
        this.cardKindTID = cardKindTID;
        // Skill slots are left untouched by an upgrade.
        this.training.OnUpgrade(cardTID, cardKindTID);
    }

    // 재배치(어빌리티, 훈련은 보존한다.)
    public void Reset()
    {
        this.training.Reset();
    }

    // 코치 스태프 보정 (훈련 EXP)
    public void SetStaffExpUp(double rate) 
    {
        this.training.SetStaffExpUp(rate);
    }

    // 코치 스태프 보정 해제 (훈련 EXP)
    public void ClearStaffExpUp() 
    {
        // A rate of 0 is passed as the cleared state.
        this.training.SetStaffExpUp(0);
    }

    // 슬롯 정보 갱신
    public void SetAttribute(List<MyClub.Attribute> lst) 
    {
        if (lst == null)
            return;

        // Example: a one-entry list builds from that entry, then clears slots 1 and 2 to tID 0.
        // Each entry writes to its own slotIdx, not necessarily position i. A null list leaves
        // every slot unchanged.
        for (int i=0; i < this.attribute.maxCount; i++)
        {
            if (lst.Count <= i)
            {
                this.attribute.Build(i, 0);
                continue;
            }

            this.attribute.Build(lst[i].slotIdx, lst[i].tID);
        }
    }

    // 슬롯 정보 얻기
    public MyClub.Attribute GetAttribute(int slotIdx)
    {
        // Positions from maxCount upward give null; a negative position throws from the list
        // indexer.
        if (this.attribute.maxCount <= slotIdx)
            return null;

        return this.attribute[slotIdx];
    }
}
