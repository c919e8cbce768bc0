/*
 * Defines the user mastery model: tooltip timing constants, point snapshots cached when the
 * setting popup opens or a level-up runs, and MasteryBase. MasteryBase pairs a mastery list row
 * with the skill row for its current level. Applying list data resets the skill to a level-0 copy
 * of the level-1 row. Applying skill data, LevelUp and Reset each swap the skill row and end with
 * UpdateState, so state follows the data. description then uses state to pick its text.
 */
using Manage;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UserMastery
{
    public class Define
    {
        /// <summary>
        /// 전문분야 설명 툴팁 팝업시간 (애니메이션 적용)
        /// </summary>
        public const float MASTERY_DESCRIPTION_TOOLTIP_POP_TIME = 0.3f;

        /// <summary>
        /// 전문분야 설명 툴팁 팝업 딜레이 (애니메이션 적용)
        /// </summary>
        public const float MASTERY_DESCRIPTION_TOOLTIP_POP_DELAY = 0.1f;
    }

    /// <summary>
    /// SettingPopup내 전문분야 초기 진입 시점의 통합포인트 캐싱 데이터
    /// </summary>
    public class InfoCacheData
    {
        public int myclubPoint;
        public int leaguePoint;
        public int upbringingPoint;

        public List<UserMasterySkillCustomKey> lstSkillCustomKey;
    }

    /// <summary>
    /// SettingPopup내 전문분야 레벨업 진행 시점의 통합포인트 캐싱데이터
    /// </summary>
    public class LevelupCacheData
    {
        public int masteryTID;

        public int nextMasteryLevel;

        public int remainMyClubPoint;
        public int remainLeaguePoint;
        public int remainUpbringingPoint;
    }

    /// <summary>
    /// 전문분야 구성 기반 클래스
    /// </summary>
    public class MasteryBase
    {
        /// <summary>
        /// 스킬 상태코드
        /// </summary>
        public enum State
        {
            Zero = 0,
            Learning = 1,
            Master = 2,
            NonPossibleLearning = 3,
        }

        public UserMasteryListData listData { get; private set; }
        public UserMasterySkillData skillData { get; private set; }
        /// <summary>
        /// effectType and masteryType cast raw integers from the table rows to their enums.
        /// </summary>
        public EffectType effectType { get { return (EffectType)skillData.effectType; } }

        public MasteryType masteryType { get { return (MasteryType)listData.type; } }

        public State state { get; private set; }

        public string name { get { return (listData == null) ? string.Empty : Utility.GetString(listData.nameStringID); } }

        public int usedLevelupPoint { get; private set; }

        public bool isMaxLevel { get { return skillData.level == listData.maxLevel; } }
        /// <summary>
        /// Looks up the row for level+1 of this skill and returns its required points, or -1 when
        /// the table has no such row.
        /// </summary>
        public int nextLevelRequiredPoint
        {
            get
            {
                var nextData = UserMasterySkillTBL.GetData(a => a.IsEqual(skillData.TID, skillData.level + 1));
                return (nextData != null) ? nextData.requiredPoint : -1;
            }
        }

        public string description
        {
            get
            {
                if (skillData == null)
                    return string.Empty;

                // NonPossibleLearning, Zero and Master each wrap only the current effect text in
                // their own format string.
                if (state == State.NonPossibleLearning)
                {
                    return Utility.GetStringFormat(929307, Utility.GetStringFormat(skillData.effectDescStringID, skillData.effectValuePercentage));
                }
                else if (state == State.Zero)
                {
                    return Utility.GetStringFormat(929309, Utility.GetStringFormat(skillData.effectDescStringID, skillData.effectValuePercentage));
                }
                else if (state == State.Learning)
                {
                    // Learning means level is below maxLevel, so a row for level+1 is expected
                    // here. When that next level is the max, a label string replaces its number.
                    // Example with maxLevel 5: at level 4 the next level 5 shows the label, and at
                    // level 3 the text shows "4".
                    var nextData = UserMasterySkillTBL.GetData(a => a.IsEqual(skillData.TID, skillData.level + 1));
                    return Utility.GetStringFormat(
                        929310,
                        skillData.level,
                        Utility.GetStringFormat(skillData.effectDescStringID, skillData.effectValuePercentage),
                        (nextData.level != listData.maxLevel) ? nextData.level.ToString() : Utility.GetString(929306),
                        Utility.GetStringFormat(nextData.effectDescStringID, nextData.effectValuePercentage));
                }
                else if (state == State.Master)
                {
                    return Utility.GetStringFormat(929311, Utility.GetStringFormat(skillData.effectDescStringID, skillData.effectValuePercentage));
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Empty rows keep the properties usable before any Apply call.
        /// </summary>
        public MasteryBase()
        {
            listData = new UserMasteryListData();
            skillData = new UserMasterySkillData();
        }

        public void Apply(UserMasteryListData listData)
        {
            // A null list row is ignored, and the previous list and skill data are kept.
            if (listData == null)
                return;

            this.listData = listData;
            ApplyDefaultData();
            UpdateState();
        }

        public void Apply(UserMasterySkillData skillData)
        {
            this.skillData = skillData;
            UpdateState();
        }

        private void ApplyDefaultData()
        {
            // Builds an unlearned record from the level-1 row. Level stays 0, while the effect
            // value, effect text and required user level are copied from level 1.
            var lvValue = UserMasterySkillTBL.GetData(a => a.IsEqual(listData.TID, 1));
            skillData = new UserMasterySkillData();
            skillData.TID = lvValue.TID;
            skillData.level = 0;
            skillData.effectValue = lvValue.effectValue;
            skillData.effectDescStringID = lvValue.effectDescStringID;
            skillData.requiredUserLevel = lvValue.requiredUserLevel;
        }

        public void LevelUp()
        {
            // The cost is added before skillData moves on, because nextLevelRequiredPoint reads
            // the current level.
            usedLevelupPoint += nextLevelRequiredPoint;
            skillData = UserMasterySkillTBL.GetData(a => a.IsEqual(listData.TID, skillData.level + 1));
            UpdateState();
        }

        public void LevelUp(int nextLevel)
        {
            if (skillData == null)
                return;

            // Adds the cost of every level from level+1 through nextLevel, skipping levels with no
            // row. Example: going from level 2 to nextLevel 4 adds the costs of levels 3 and 4. If
            // nextLevel is not above the current level, nothing is added.
            for (int i = skillData.level + 1; i <= nextLevel; ++i)
            {
                var nextLevelData = UserMasterySkillTBL.GetData(a => a.IsEqual(listData.TID, i));
                if (nextLevelData != null)
                {
                    usedLevelupPoint += nextLevelData.requiredPoint;
                }
            }
            skillData = UserMasterySkillTBL.GetData(a => a.IsEqual(listData.TID, nextLevel));
            UpdateState();
        }

        public void Reset()
        {
            ApplyDefaultData();
            UpdateState();
        }

        /// <summary>
        /// 유저 상태 업데이트
        /// </summary>
        public void UpdateState()
        {
            // A null skill row leaves the previous state in place.
            if (skillData == null)
                return;

            // Account level is checked first, so a skill whose required user level is above the
            // account's level is NonPossibleLearning at any skill level. Example with maxLevel 5
            // and a high enough account level: level 0 gives Zero, level 3 gives Learning, and
            // level 5 gives Master.
            if (Singleton<UserInfo>.Inst.account.accountLevel < skillData.requiredUserLevel)
            {
                state = State.NonPossibleLearning;
            }
            else if (skillData.level == 0)
            {
                state = State.Zero;
            }
            else if (skillData.level >= listData.maxLevel)
            {
                state = State.Master;
            }
            else
            {
                state = State.Learning;
            }
        }
    }
}
