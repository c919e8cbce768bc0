/*
 * Tracks the club's head coach by tID and looks up his kind data and two effects from the head
 * coach tables. ApplyBuff goes over a list of players and picks the prefer or disprefer effect by
 * each player's team. It adds that effect's stat in the HeadCoach slot when one of the effect's
 * lineup targets takes the player, and ClearBuff empties that slot.
 */
using System.Collections.Generic;

namespace MyClub
{
    /// <summary>
    /// The club's head coach. A coach lifts the players his effects target: the prefer effect for
    /// players of his own team, the disprefer effect for the others.
    /// </summary>
    public class TeamHeadCoach
    {
        public int tID { get; private set; }
        public int applied { get; private set; }

        public MyClubHeadCoachKindData data { get; private set; }
        public MyClubHeadCoachEffectData preferEff { get; private set; }
        public MyClubHeadCoachEffectData dispreferEff { get; private set; }

        public bool isVaild { get { return null != data; } }

        public void ApplyCoach(int tID, int applied)
        {
            this.tID = tID;
            this.applied = applied;

            // A tID of 0 or less clears the data and both effects, so isVaild turns false.
            data = (0 < tID) ? MyClubHeadCoachKindTBL.GetData(tID) : null;
            // Effects are keyed by the coach tID together with the effect IDs in his kind data.
            preferEff = (null == data) ? null : MyClubHeadCoachEffectTBL.GetData(tID, data.preferID);
            dispreferEff = (null == data) ? null : MyClubHeadCoachEffectTBL.GetData(tID, data.dispreferID);
        }

        public void Reset()
        {
            ApplyCoach(0, 0);
        }

        public TeamHeadCoach Clone()
        {
            TeamHeadCoach coach = new TeamHeadCoach();
            // The clone looks its data up again from the tables instead of sharing these objects.
            coach.ApplyCoach(tID, applied);
            return coach;
        }

        public bool IsPreferTeam(PlayerBase pBase)
        {
            return null != data && null != pBase && pBase.teamTID == data.teamTID;
        }

        /// <summary>
        /// True when one of the effect's targets takes this player.
        /// </summary>
        public bool IsPreferPlayer(PlayerBase pBase, MyClubHeadCoachEffectData eff)
        {
            if (null == pBase || null == eff)
                return false;

            // Targets are lineup define IDs; an ID missing from MyClubLineupDefineTBL is skipped.
            for (int i = 0; i < eff.targets.Length; ++i)
            {
                MyClubLineupDefineData define = MyClubLineupDefineTBL.GetData(eff.targets[i]);
                if (null != define && define.IsAdjust(pBase))
                    return true;
            }

            return false;
        }

        public void ApplyBuff(List<PlayerBase> lst)
        {
            if (null == lst || false == isVaild)
                return;

            for (int i = 0; i < lst.Count; ++i)
            {
                // A player of another team gets the disprefer effect, which can be null;
                // IsPreferPlayer then returns false and that player is skipped.
                MyClubHeadCoachEffectData eff = IsPreferTeam(lst[i]) ? preferEff : dispreferEff;
                if (false == IsPreferPlayer(lst[i], eff))
                    continue;

                MyClubHeadCoachStatData stat = MyClubHeadCoachStatTBL.GetData(eff.addStatID);
                if (null != stat)
                    lst[i].MyClubAddStat(PlayerStatus.HeadCoach, stat.addStat);
            }
        }

        public void ClearBuff(List<PlayerBase> lst)
        {
            if (null == lst)
                return;

            // Every player's HeadCoach slot is cleared, even when no coach is set.
            for (int i = 0; i < lst.Count; ++i)
                lst[i].MyClubClearAddStat(PlayerStatus.HeadCoach);
        }
    }
}
