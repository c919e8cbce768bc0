/*
 * Defines data types for quick match: a main-menu summary computed from a Statistic, a team with
 * its roster and uniform, and the state of a friend invitation. MainMenuInfo needs Initialize
 * before Calculate does anything. Calculate copies the most-played team, the best win-rate team
 * and the best ERA team, each with its value, into public fields that the read-only properties
 * expose.
 */
using UnityEngine;

namespace QuickMatch
{
    public class MainMenuInfo
    {
        public Statistic statistic { get; private set; }

        public int mostTeamTID { get { return mMostTeamTID; } }        
        public int mostCount { get { return mMostCount; } }

        public int bestWinTeamTID { get { return mBestWinTeamTID; } }
        public float bestWinRate { get { return mBestWinRate; } }

        public int bestERATeamTID { get { return mBestERATeamTID; } }
        public float bestERA { get { return mBestERA; } }

        public int mMostTeamTID;
        public int mMostCount;

        public int mBestWinTeamTID;
        public float mBestWinRate;

        public int mBestERATeamTID;
        public float mBestERA;

        public void Initialize()
        {
            statistic = new Statistic(10);
        }

        public void Calculate()
        {
            // Without Initialize, Calculate returns early and the previously computed values stay
            // as they are.
            if (statistic == null)
                return;

            mMostTeamTID = statistic.GetMostTeam(out mMostCount);
            mBestWinTeamTID = statistic.GetBestWinRateTeam(out mBestWinRate);
            mBestERATeamTID = statistic.GetBestRecordTeam(UnitEnum.PlayerRecord.P_ERA, out mBestERA);
        }
    }

	public class Team
    {
		public int teamTID;
		public bool isMyTeam;
	    public string name;
        public FieldType fieldType;
        public Roster roster;
		public int uniformTID;
		public int emblemTID;
        public int accountID;
	   
		public int starter;

        /// <summary>
        /// This is computed on every read from the roster and the starter index, so it is null
        /// until a roster exists.
        /// </summary>
        public PlayerBase starterPitcher { get { return GetStarterPitcher(); } }

        public Team(FieldType fieldType, bool isMyTeam)
        {
			this.teamTID = 0;
			this.isMyTeam = isMyTeam;
			this.fieldType = fieldType;
			this.roster = null;
        }

        public bool isAway { get { return fieldType == FieldType.Away; } }
        public bool isHome { get { return fieldType == FieldType.Home; } }

        public void Clear()
        {
			// Clear sets the side back to Home for the player's team and Away otherwise, whatever
			// it was changed to after construction.
			this.fieldType = isMyTeam ? FieldType.Home : FieldType.Away;
			this.teamTID = 0;
			this.roster = null;
			this.uniformTID = 0;
			this.starter = 0;
			this.emblemTID = 0;
            this.accountID = 0;
            this.name = string.Empty;
        }

		public bool MakeRoster()
        {
            // The roster is built first, and its result is returned only if the team and uniform
            // lookups also succeed. A missing team or uniform row returns false even when the
            // roster was built.
            bool resMakeRoster = RosterFactory.BuildRoster_QuickMatch(ref roster, teamTID);

			//팀의 유니폼을 저장.            
			TeamListData teamData = TeamListTBL.GetData(teamTID);
			if(teamData == null)
				return false;

			UniformListData o_Uniform = UniformListTBL.GetData(teamData.teamUniform);
			if(o_Uniform == null)
				return false;

			uniformTID = o_Uniform.TID;

			return resMakeRoster;
        }

        PlayerBase GetStarterPitcher()
        {
            if (roster == null)
                return null;

            // starter is used as a lineup index into the roster, not as a card ID.
            return roster.FindCardByLineupIndex(starter, true);
        }
    }

    public class FriendInfo
    {
        public int inviteAccountID;
        public int playTypeSettingTID;
        public byte matchQType;
        public bool isInviteAgree;

        public void Clear()
        {
            inviteAccountID = 0;
            playTypeSettingTID = 0;
            matchQType = 0;
            isInviteAgree = false;
        }

        public void SetAccept(byte btAccept)
        {
            // Only the REGIST response counts as agreement; any other byte leaves isInviteAgree
            // false.
            isInviteAgree = btAccept == (byte)ENUM_INVITE_RESPONDE.REGIST;
        }

        /// <summary>
        /// Sets the queue type and the play setting without touching the inviter or the agreement
        /// flag.
        /// </summary>
        public void SetDefault(byte matchQType, int playSettingTID)
        {
            this.matchQType = matchQType;
            playTypeSettingTID = playSettingTID;
        }
    }
}
