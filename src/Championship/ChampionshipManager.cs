/*
 * Holds the client-side state of the championship mode in one singleton: the local user and team,
 * the room list and search filter, the join target, the member list, the round schedule and a
 * match DataManager built for GameMode.Championship. Initialize must run before the Add methods,
 * because they write into the objects it creates. Clear and Reset empty those objects again while
 * keeping them, and Destroy drops most of them. The nested Championship types are plain
 * containers: RoomList looks rooms up by room ID or by tryout UID, Limit and Reward keep one entry
 * per key, and RoomJoinInfo's two IDs decide which join flags are true.
 */
using System;
using System.Collections.Generic;

using Match;
using Manage.Record;
using Championship;

/** @summary
 * 지역예선전 매니저
 */
public class ChampionshipManager : Singleton<ChampionshipManager>
{	
	public Championship.User userInfo		{ get; private set; }
	public Championship.Team teamInfo		{ get; private set; }
	public RoomInfo roomInfo	{ get; private set; }
	public UserList memberList	{ get; private set; }
	public Schedule schedule	{ get; private set; }
	public Reward rewardInfo	{ get; private set; }

	public uint matchID			{ get; set; }
	public DataManager matchMgr	{ get; set; }

	public RoundMatch currMatch	{ get; set; }

	public RoomList roomList					{ get; private set; }
	public RoomSearchInfo roomSearchInfo		{ get; private set; }
	public RoomJoinInfo joinInfo				{ get; private set; }	

	/// <summary>
	/// The five join flags read only officialID and roomID, and a value above 0 counts as set.
	/// Example: officialID 5 with roomID 0 makes isJoinRoom, isOfficialJoin and isOfficialTryout
	/// true and the other two false. Adding roomID 7 turns isOfficialTryout false and
	/// isOfficialTournament true. officialID 0 with roomID 7 makes only isJoinRoom and isCustomJoin
	/// true.
	/// </summary>
	public bool isJoinRoom						{ get { return 0 >= this.joinInfo.officialID && 0 >= this.joinInfo.roomID ? false : true; } }
	public bool isCustomJoin					{ get { return this.joinInfo.officialID <= 0 && this.joinInfo.roomID > 0 ? true : false; } }
	public bool isOfficialJoin					{ get { return 0 >= this.joinInfo.officialID ? false : true; } }
	public bool isOfficialTryout				{ get { return 0 >= this.joinInfo.officialID || this.joinInfo.roomID > 0 ? false : true; } }
	public bool isOfficialTournament			{ get { return 0 >= this.joinInfo.officialID || 0 >= this.joinInfo.roomID ? false : true; } }

	public void Initialize()
	{
		this.userInfo		= new Championship.User();
		this.teamInfo		= new Championship.Team();
		this.roomSearchInfo = new RoomSearchInfo();
		this.roomInfo		= new RoomInfo();
		this.roomList		= new RoomList();
		this.memberList		= new UserList();
		this.schedule		= new Schedule();
		this.joinInfo		= new RoomJoinInfo();

		// The championship match data manager is created here, and GameData reads it back through
		// matchMgr when this mode is selected.
		this.matchMgr		= new DataManager(GameMode.Championship);
	}

	public void Destroy()
	{
		// Only these six references are dropped, and Clear checks each object for null, so Clear
		// can still run after Destroy.
		this.roomSearchInfo	= null;
		this.userInfo		= null;
		this.teamInfo		= null;
		this.roomList		= null;
		this.memberList		= null;
		this.schedule		= null;
	}

	public void Clear()
	{
		// Objects are emptied in place rather than replaced, so references that other code already
		// holds stay pointed at the same, now empty, objects.
		if (this.teamInfo != null)		this.teamInfo.Reset();
		if (this.roomList != null)		this.roomList.Clear();
		if (this.memberList != null)	this.memberList.Clear();
		if (this.schedule != null)		this.schedule.Clear();

		if (this.joinInfo != null)		this.joinInfo.Clear();
	}

	public void Reset()
	{
		// Reset also sets the current match ID back to 0, which Clear leaves alone.
		this.matchID = 0;

		this.Clear();
	}

	public void AddMember(Championship.User newUser)
	{
		if (newUser == null)
			return;

		// Every member added is marked as not a viewer. A member flagged as the local user becomes
		// userInfo, so if several such members are added, the last one wins.
		newUser.isViewer = false;

		this.memberList.Add(newUser);

		if (newUser.isUser == true)
			this.userInfo = newUser;
	}

	public void AddMatch(RoundMatch newMatch)
	{
		if (newMatch == null)
			return;

		// Matches are grouped by roundNo: the first match of a round creates its Round and adds it
		// to the schedule, and later matches join that Round. Example: matches with rounds 1, 2, 1
		// leave two rounds, and round 1 holds two matches.
		Round round = this.schedule.Find(newMatch.roundNo);

		if (round == null)
		{
			round = new Round(newMatch.roundNo);
			this.schedule.Add(round);
		}

		round.Add(newMatch);
	}

	public void SetTeam(Championship.Team teamInfo)
	{
		// Stores the caller's reference itself, replacing the Team that Initialize created.
		this.teamInfo = teamInfo;
	}
}

namespace Championship
{
	public class RoomList
	{
		private List<RoomInfo> roomList;

		public RoomList(int capacity = 0)
		{
			this.roomList = new List<RoomInfo>(capacity);
		}

		public RoomInfo this[int i]			{ get { return Get(i); } }
		/// <summary>
		/// Count reports 0 rather than throwing when the list is null.
		/// </summary>
		public int Count					{ get { return this.roomList == null ? 0 : this.roomList.Count; } }

		public void Add(RoomInfo roomInfo)
		{
			this.roomList.Add(roomInfo);
		}

		/// <summary>
		/// Returns the first room with that roomID, or null when none matches.
		/// </summary>
		public RoomInfo Find(int roomID)
		{
			foreach (var room in this.roomList)
			{
				if (room.roomID == roomID)
					return room;
			}

			return null;
		}

		public RoomInfo FindOfficial(int officialID)
		{
			foreach (var room in this.roomList)
			{
				// Rooms without a tryout are skipped, and the official ID is matched against the
				// tryout's UID.
				if (room.tryout != null && room.tryout.UID == officialID)
					return room;
			}

			return null;
		}

		public RoomInfo Get(int index)
		{
			// An index at or past the end gives null instead of an exception.
			return (this.roomList != null && this.roomList.Count > index) ? this.roomList[index] : null;
		}

		public RoomInfo RemoveAt(int index)
		{
			if (this.roomList == null || this.roomList.Count <= index)
				return null;

			var room = this.roomList[index];

			this.roomList.RemoveAt(index);

			return room;
		}

		/// <summary>
		/// Only the first room with that roomID is removed and returned; null means nothing was
		/// removed.
		/// </summary>
		public RoomInfo Remove(int roomID)
		{
			if (this.roomList == null || this.roomList.Count <= 0)
				return null;

			RoomInfo room = null;

			for (int i = 0; i < this.roomList.Count; ++i)
			{
				if (this.roomList[i].roomID == roomID)
				{
					room = this.roomList[i];
					this.roomList.RemoveAt(i);
					break;
				}
			}

			return room;
		}

		public RoomInfo RemoveOfficial(int officialID)
		{
			if (this.roomList == null || this.roomList.Count <= 0)
				return null;

			RoomInfo room = null;

			for (int i = 0; i < this.roomList.Count; ++i)
			{
				if (this.roomList[i].tryout != null && this.roomList[i].tryout.UID == officialID)
				{
					room = this.roomList[i];
					this.roomList.RemoveAt (i);
					break;
				}
			}

			return room;
		}

		/** @summary 클럽 예선전 삭제 시 리스트에 문제 있어서 추가!
		 * @desc *** 리스트에 삭제된 방이 조회되는 문제가 있음. (삭제된 방을 쓰레기통정리처럼 삭제) ****
		 */
		public bool Optimize()
		{
			if (this.roomList == null || this.roomList.Count <= 0)
				return false;

			// Rooms whose champState is 0 are dropped. The loop runs from the end so that a
			// removal never shifts an entry that has not been checked yet. The method returns
			// false only when there is nothing to scan.
			for (int i = this.roomList.Count - 1; i >= 0; --i)
			{
				if (this.roomList[i].champState == 0)
					this.roomList.RemoveAt(i);
            }
            return true;
		}

		public void Clear()
		{
			if (this.roomList == null)
				return;

			this.roomList.Clear();
		}
	}

	public class RoomJoinInfo
	{
		public RoomJoinInfo() { }

		public int officialID		{ get; set; }
		public int roomID			{ get; set; }
		public int password			{ get; set; }
		public bool isRoomEnter		{ get; set; }

		public void Clear()
		{
			// Zeroing both IDs makes every join flag on the manager false.
			officialID		= 0;
			roomID			= 0;
			password		= 0;
			isRoomEnter		= false;
		}
	}

	public class LimitUserData
	{
		public int avgOVR;
		public int minlimitOVR;
		public int maxlimitOVR;
		public int minlimitKind;
		public int maxlimitKind;
		public int validOVR;
		public int validKind;
		
	}

	public class RoomSearchInfo
	{
		public int startRoomIndex;
		public int roomCount;

		public int playerTypeTID;
		public int inningTID;
		public int entryTID;
		public int costTID;

		public RoomSearchInfo() { }
	}

	public class RoomSetInfo
	{
		public string roomName;
		public bool isSecret;
		public int password;
		public int playerTypeTID;
		public int inningOptionTID;
		public int entryOptionTID;
		public int costOptionTID;

		public RoomSetInfo() { }
	}

	public class Limit
	{
		public enum Type
		{
			Roster_AvgOvr,
			Roster_CardOvr,
			Roster_CardKind,
			OfficialJoin,
			Max,
		}

		protected class Data
		{
			public Type limitType;
			public int tID;
		}

		/// <summary>
		/// Each limit Type has at most one entry. Add uses Dictionary.Add, so adding a Type that is
		/// already present throws ArgumentException; call Remove first to replace it.
		/// </summary>
		private Dictionary<Type, Data> datas;

		public Limit()
		{
			this.datas = new Dictionary<Type, Data>();
		}

		public void Add(Type limitType, int value)
		{
			var data		= new Data();
			data.limitType	= limitType;
			data.tID		= value;

			this.datas.Add(limitType, data);
		}

		public bool TryGetValue(Type limitType, out int value)
		{
			// value is 0 whenever the Type has no entry, so check the return value to tell a
			// missing limit from a stored 0.
			value = 0;
			Data data = null;

			if (this.datas.TryGetValue(limitType, out data))
			{
				value = data.tID;
				return true;
			}

			return false;
		}

		public bool Remove(Type limitType)
		{
			return this.datas.Remove(limitType);
		}

		public void Clear()
		{
			this.datas.Clear();
		}

		public bool IsAvailable(Roster roster)
		{
			return false;
		}
	}

	public class Tryout
	{
		public int UID							{ get; set; }
		public Record champRecord				= new Record(0, 0, 0);
		public int memberCount					{ get; set; }
		public int maxMemberCount				{ get; set; }
		public bool isMatchPlaying				{ get; set; }
		public bool isReward					{ get; set; }
		public int totalPlayUserCount			{ get; set; }

		public void Clear()
		{
		}
	}

	public class Reward
	{
		private Dictionary<RankType, ItemUnit> rewards;

		public Reward()
		{
			this.rewards = new Dictionary<RankType, ItemUnit>();
		}

		public void Add(RankType rank, int itemTID, int itemCount)
		{
			this.Add(rank, new ItemUnit( itemTID, itemCount ));
		}

        public void Add(RankType rank, MoneyType moneyType, int count)
        {
            // Money rewards are stored as ordinary items, using the item TID that
            // Manage.Utility.GetMoneyItemTID gives for the money type.
            this.Add(rank, new ItemUnit(Manage.Utility.GetMoneyItemTID(moneyType), count));
        }

        public void Add(RankType rank, ItemUnit itemUnit)
		{
			// The first reward stored for a rank is kept, and later Adds for the same rank are
			// ignored.
			if (this.rewards.ContainsKey(rank))
				return;

			this.rewards.Add(rank, itemUnit);
		}

		public ItemUnit Get(RankType rank)
		{
			// A rank with no reward gives null.
			if (!this.rewards.ContainsKey(rank))
				return null;

			return this.rewards[rank];
		}

		public void Clear()
		{
			this.rewards.Clear();
		}
	}
}
