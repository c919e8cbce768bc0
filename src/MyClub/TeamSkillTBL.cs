/*
 * Manages a club's team skills. A TeamSkillInfo wraps one team skill table row, found by tID or by
 * attribute and level, and caches those three values. A TeamSkillSlot builds one level-1
 * TeamSkillInfo for each attribute in its slot row. TeamSkill holds every slot plus a list of
 * active skills. Activation, level-up and reset update that list first and then forward the same
 * TeamSkillInfo to every slot, where entries with a matching attribute copy its row.
 */
using System.Collections.Generic;

namespace MyClub
{
    /// <summary>
    /// Holds one skill's table row and its cached tID, attribute and level; isActive is set only by
    /// OnActive and cleared only by OnReset.
    /// </summary>
    public class TeamSkillInfo
    {
        public int tID;
        public int attribute;
        public int level;

        public bool isActive;

        /// <summary>
        /// Looks the row up by tID; when no row matches, attribute and level stay 0 and isVaild is
        /// false.
        /// </summary>
        public TeamSkillInfo(int TID, bool isOpen)
        {
            tID = TID;

            skillInfo = MyClubTeamSkillTBL.GetData(TID);
            if (skillInfo != null)
            {
                attribute = skillInfo.attribute;
                level = skillInfo.level;
            }
        }

        /// <summary>
        /// Looks the row up by attribute and level; when no row matches, tID stays 0 but the passed
        /// attribute and level are kept.
        /// </summary>
        public TeamSkillInfo(int attribute, int level, bool isOpen)
        {
            this.attribute = attribute;
            this.level = level;

            skillInfo = MyClubTeamSkillTBL.GetData(attribute, level);
            if (skillInfo != null)
            {
                tID = skillInfo.tID;
            }
        }

        public MyClubTeamSkillData skillInfo { get; private set; }

        public StatUnit addStat
        {
            get { return AddStat(); }
        }

        public int needPoint
        {
            get { return !isVaild ? 0 : skillInfo.needPoint; }
        }

        public bool isMax
        {
            // True when the row's level equals the common-define maximum; false for an entry with
            // no row.
            get { return isVaild && skillInfo.level == MyClubCommonDefineTBL.GetData(MyClubCommonDefineData.TeamSkillLevelMax); }
        }

        public bool isVaild
        {
            get { return skillInfo != null; }
        }

        /// <summary>
        /// Takes over another entry's row and marks this one active; if that entry has no row,
        /// skillInfo becomes null but the cached fields keep their old values.
        /// </summary>
        public void OnActive(TeamSkillInfo info)
        {
            isActive = true;

            skillInfo = info.skillInfo;
            if (skillInfo != null)
            {
                tID = skillInfo.tID;
                attribute = skillInfo.attribute;
                level = skillInfo.level;
            }
        }

        public void OnLevelUp(TeamSkillInfo info)
        {
            skillInfo = info.skillInfo;
            if (skillInfo != null)
            {
                tID = skillInfo.tID;
                attribute = skillInfo.attribute;
                level = skillInfo.level;
            }
        }

        /// <summary>
        /// Drops back to the level-1 row for the same attribute, which is kept because it is the
        /// lookup key, and marks the entry inactive.
        /// </summary>
        public void OnReset()
        {
            isActive = false;

            skillInfo = MyClubTeamSkillTBL.GetData(attribute, 1);
            if (skillInfo != null)
            {
                tID = skillInfo.tID;
                level = skillInfo.level;
                UnityEngine.Debug.LogWarningFormat("[MyClub] TeamSKill Reset tID : {0}", tID);
            }
        }

        /// <summary>
        /// Only the first target whose targetTID is non-negative and has a lineup definition is
        /// used; that definition's IsAdjust decides the result and later targets are not checked.
        /// </summary>
        public bool IsTarget(PlayerBase pBase)
        {
            if (pBase == null || !isVaild)
                return false;

            for (int i = 0; i < skillInfo.targets.Length; i++)
            {
                int itemTID = skillInfo.targets[i].targetTID;
                if (itemTID < 0)
                    continue;

                MyClubLineupDefineData itemData = MyClubLineupDefineTBL.GetData(itemTID);
                if (itemData != null)
                {
                    return itemData.IsAdjust(pBase);
                }
            }

            return false;
        }

        /// <summary>
        /// The cost is the current row's needPoint, subtracted in long; for example, remainPoint 10
        /// and needPoint 4 give 6, which passes, while remainPoint 3 gives -1, which fails.
        /// </summary>
        public bool IsAbleLevelUp(long remainPoint)
        {
            return !isMax && (0 <= remainPoint - needPoint);
        }

        /// <summary>
        /// Needs enough points and an account level of at least the row's needUserLevel; an entry
        /// with no row cannot open.
        /// </summary>
        public bool IsAbleOpen(long remainPoint)
        {
            if (isVaild)
            {
                int userLevel = Singleton<UserInfo>.Inst.account.accountLevel;

                return 0 <= remainPoint - needPoint && skillInfo.needUserLevel <= userLevel;
            }
            return false;
        }

        public bool IsSameSkill(TeamSkillInfo info)
        {
            // A match on either tID or the attribute and level pair counts, so an entry with no
            // row still compares by attribute and level.
            return tID == info.tID || (attribute == info.attribute && level == info.level);
        }

        private StatUnit AddStat()
        {
            if (isVaild)
            {
                return MyClubSkillStatTBL.GetAddStat(skillInfo.addStatTID);
            }

            return null;
        }
    }


    public class TeamSkillSlot
    {
        public int TID;
        public MyClubSkillSlotData slot;

        public List<TeamSkillInfo> lst;

        public TeamSkillSlot(int TID)
        {
            lst = new List<TeamSkillInfo>();

            this.TID = TID;

            slot = MyClubSkillSlotTBL.GetData(TID);
            SetSkills();
        }

        public bool isVaild
        {
            get { return slot != null; }
        }

        public bool isAbleOpen
        {
            get { return IsAbleOpen(); }
        }

        void SetSkills()
        {
            if (isVaild)
            {
                // One entry per attribute, each at level 1; an attribute with no level-1 row still
                // adds an entry whose isVaild is false.
                for (int i = 0; i < slot.attributes.Length; i++)
                {
                    var info = new TeamSkillInfo(slot.attributes[i], 1, false);
                    if (info != null)
                    {
                        lst.Add(info);
                    }
                }
            }
        }

        public void OnActive(TeamSkillInfo info)
        {
            // Every entry with the matching attribute is updated, not only the first.
            for (int i = 0; i < lst.Count; i++)
            {
                if (lst[i].attribute == info.attribute)
                {
                    lst[i].OnActive(info);
                    UnityEngine.Debug.LogWarningFormat("[MyClub] TeamOption Skill Active Success uID : {0}", info.tID);
                }
            }
        }

        public void OnLevelUp(TeamSkillInfo info)
        {
            for (int i = 0; i < lst.Count; i++)
            {
                // Unlike OnActive, only the first entry with the matching attribute is updated.
                if (lst[i].attribute == info.attribute)
                {
                    lst[i].OnLevelUp(info);
                    UnityEngine.Debug.LogWarningFormat("[MyClub] TeamOption Skill LevelUp Success attribute : {0}, Level : {1}",
                        info.attribute, info.level);
                    break;
                }
            }
        }

        public void OnReset()
        {
            for (int i = 0; i < lst.Count; i++)
            {
                lst[i].OnReset();
            }
        }

        bool IsAbleOpen()
        {
            int userLevel = Singleton<UserInfo>.Inst.account.accountLevel;

            return isVaild && slot.openLevel <= userLevel;
        }
    }

    public class TeamSkill
    {
        public TeamSkill()
        {
            skills = new List<TeamSkillInfo>();
            slots = new List<TeamSkillSlot>();

            // Slot TIDs are taken as 1 through the row count, not read from the rows; a TID with
            // no matching row gives a slot whose isVaild is false.
            for (int i = 0, iCnt = MyClubSkillSlotTBL.GetListCount(); i < iCnt; i++)
            {
                var Info = new TeamSkillSlot(i + 1);
                slots.Add(Info);
            }
        }

        public List<TeamSkillInfo> skills { get; private set; }
        public List<TeamSkillSlot> slots { get; private set; }

        /// <summary>
        /// Clears only the active list; slot entries keep their rows and isActive flags.
        /// </summary>
        public void Reset()
        {
            skills.Clear();
        }

        /// <summary>
        /// Adds the entry without looking for one with the same attribute and forwards it either
        /// way; the result only reports whether a table row backs it.
        /// </summary>
        public bool OnActive(TeamSkillInfo info)
        {
            if (info == null)
                return false;

            skills.Add(info);

            for (int i = 0; i < slots.Count; i++)
            {
                slots[i].OnActive(info);
            }

            return info.isVaild;
        }

        public bool OnActive(int attribute, int level)
        {
            TeamSkillInfo info = new TeamSkillInfo(attribute, level, true);
            skills.Add(info);

            for (int i = 0; i < slots.Count; i++)
            {
                slots[i].OnActive(info);
            }

            return info.isVaild;
        }

        public bool OnActive(int uID)
        {
            TeamSkillInfo info = new TeamSkillInfo(uID, true);
            skills.Add(info);

            for (int i = 0; i < slots.Count; i++)
            {
                slots[i].OnActive(info);
            }

            return info.isVaild;
        }

        public void OnLevelUp(TeamSkillInfo info)
        {
            if (info == null)
                return;

            // Removes at most one existing entry with the same attribute before adding the new
            // one.
            for (int i = 0; i < skills.Count; i++)
            {
                if (skills[i].attribute == info.attribute)
                {
                    skills.Remove(skills[i]);
                    break;
                }
            }

            skills.Add(info);
            for (int i = 0; i < slots.Count; i++)
            {
                slots[i].OnLevelUp(info);
            }
        }

        /// <summary>
        /// Players go back to default stats first; then the active list is emptied and every slot
        /// entry returns to its level-1 row.
        /// </summary>
        public void OnReset(List<PlayerBase> lst)
        {
            //버프 클리어
            ClearBuff(lst);

            //스킬 클리어
            skills.Clear();

            //옵션 스킬도 전부 리셋
            for (int i = 0; i < slots.Count; i++)
            {
                slots[i].OnReset();
            }
        }

        public void ApplyBuff(List<PlayerBase> lst)
        {
            if (lst == null)
                return;

            for (int i = 0; i < lst.Count; i++)
            {
                lst[i].MyClubSetSkills(Utility.GetTeamSkillAddStat(lst[i], skills));
            }
        }

        public void ClearBuff(List<PlayerBase> lst)
        {
            if (lst == null)
                return;

            StatUnit defaultStat = StatUnit.Build();
            for (int i = 0; i < lst.Count; i++)
            {
                lst[i].MyClubSetSkills(defaultStat);
            }
        }
    }
}
