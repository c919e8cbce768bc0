/*
 * Builds outgoing request packets and parses the server's replies for the mastery screens
 * (playboard mastery, level-up, page reset) and for the challenge features (main entry, lobby,
 * weekly rankings, former rankers, play-count purchase, tie-break and HR race modes). Most
 * requests follow one pattern: take a per-protocol lock with Packet.Lock, often show WaitingUI,
 * serialize fields with a PacketWriter and report whether SendPacketEx succeeded. Each reply
 * handler releases the lock for the same protocol type, constructs a Result from the reader, and
 * reads the payload only when that result is OK. Payload fields must be read in exactly the order
 * the server writes them, because PacketRead is sequential. Parsed data is either returned through
 * out/ref parameters or written straight into Singleton<ChallengeManager> and Singleton<UserInfo>.
 */
using System;
using System.Collections.Generic;

namespace Net
{
    public static partial class GProtocol
    {
        /// <summary>
        /// Requests the playboard mastery data for one game index, and pairs with
        /// OnSend_A_ACCOUNT_PLAYBOARD_MASTERY, which handles the answer.
        /// </summary>
        public static Result OnSend_R_ACCOUNT_PLAYBOARD_MASTERY(int gameIndex)
        {
            // Packet.Lock is keyed by protocol type, and the reply handler calls Packet.Unlock
            // with the same type. When the lock is refused, this method returns Result.Locked
            // before showing anything or sending.
            if (false == Packet.Lock(PROTOCOL_TYPE.R_ACCOUNT_PLAYBOARD_MASTERY))
            {
                return Result.Locked;
            }

            // The waiting indicator stays up until the reply handler calls
            // WaitingUI.Active(false).
            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_ACCOUNT_PLAYBOARD_MASTERY);
            writer.Serialize(gameIndex);
            // The Result here reports only whether the packet was handed off; the server's answer
            // arrives later through the reply handler.
            return (writer.SendPacketEx() ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// Unlocks and hides the waiting indicator before checking the status, so a failed reply
        /// also frees this request type. Wire layout after the status: byte count, then count pairs
        /// of (int, int point), then byte count, then count triples of (int page, int listTID, int
        /// level).
        /// </summary>
        public static Result OnSend_A_ACCOUNT_PLAYBOARD_MASTERY(PacketRead reader, out User.Mastery.InfoCacheData infoCacheData)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_ACCOUNT_PLAYBOARD_MASTERY);
            WaitingUI.Active(false);
            // The out value stays null whenever the status is not OK, so callers must check the
            // returned Result before touching it.
            infoCacheData = null;

            // Constructing Result consumes the status from the front of the reader; the payload
            // reads below start right after it.
            Net.Result result = new Result(reader);
            if (result.isOK)
            {
                User.MasteryManager masteryMgr = Singleton<UserInfo>.Inst.masteryMgr;
                infoCacheData = new User.Mastery.InfoCacheData();
                // A byte count limits each list to 0..255 entries. The same variable is reused for
                // the second list's count further down.
                byte masterPageCount = reader.ReadByte();

                // Points are stored by loop position in arrival order; a count of 3 gives an array
                // of length 3 filled at positions 0, 1 and 2.
                infoCacheData.arr_masteryPoint = new int[masterPageCount];
                for (int i = 0; i < masterPageCount; i++)
                {
                    int idx = reader.ReadInt32();
                    infoCacheData.arr_masteryPoint[i] = reader.ReadInt32();
                }
                // The key list is created even when the following count is 0, so a successful
                // reply never leaves lstSkillCustomKey null.
                infoCacheData.lstSkillCustomKey = new List<UserMasterySkillCustomKey>();
                masterPageCount = reader.ReadByte();
                for (int i = 0; i < masterPageCount; i++)
                {
                    UserMasterySkillCustomKey keyInfo = new UserMasterySkillCustomKey();
                    reader.ReadInt32();// pageNumber
                    keyInfo.listTID = reader.ReadInt32();
                    keyInfo.level = reader.ReadInt32();
                    infoCacheData.lstSkillCustomKey.Add(keyInfo);
                }
            }
            return result;
        }
        /// <summary>
        /// Requests a mastery level change. The three ints go on the wire in the order gameIndex,
        /// masterySkillTID, level, and the server must read them in that order.
        /// </summary>
        public static Result OnSend_R_ACCOUNT_MASTERY_LEVELUP(int gameIndex, int masterySkillTID, int level)
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_ACCOUNT_MASTERY_LEVELUP))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_ACCOUNT_MASTERY_LEVELUP);
            writer.Serialize(gameIndex);
            writer.Serialize(masterySkillTID);
            writer.Serialize(level);
            return (writer.SendPacketEx() ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// Parses the level-up reply: after the status come a page number, masteryTID,
        /// nextMasteryLevel, a byte count, then count pairs of (int, int point). The out value
        /// stays null unless the status is OK.
        /// </summary>
        public static Result OnSend_A_ACCOUNT_MASTERY_LEVELUP(PacketRead reader, out User.Mastery.LevelupCacheData levelUpCacheData)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_ACCOUNT_MASTERY_LEVELUP);
            WaitingUI.Active(false);
            levelUpCacheData = null;

            Net.Result result = new Result(reader);
            if (result.isOK)
            {
                levelUpCacheData = new User.Mastery.LevelupCacheData();
                reader.ReadInt32();// master page number
                levelUpCacheData.masteryTID = reader.ReadInt32();
                levelUpCacheData.nextMasteryLevel = reader.ReadInt32();

                byte masteryCnt = reader.ReadByte();
                // The point array is rebuilt at the size the server sends, not the size of any
                // earlier array.
                levelUpCacheData.arr_masteryPoint = new int[masteryCnt];
                for (int i = 0; i < masteryCnt; i++)
                {
                    int idx = reader.ReadInt32();
                    levelUpCacheData.arr_masteryPoint[i] = reader.ReadInt32();
                }
            }
            return result;
        }
        /// <summary>
        /// The lock key is R_MASTERY_PAGE_RESET, which is the same key the reply overload below
        /// unlocks.
        /// </summary>
        public static Result OnSend_R_ACCOUNT_MASTERY_PAGE_RESET(int masteryPage)
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_MASTERY_PAGE_RESET))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_MASTERY_PAGE_RESET);
            writer.Serialize(masteryPage);
            return (writer.SendPacketEx() ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// This overload differs from the request only by its parameters. Unlike the other mastery
        /// handlers, it creates resetCacheData before the status check, so callers receive a
        /// non-null object with default fields on failure. Read order on success: costType,
        /// costValue, point, page.
        /// </summary>
        public static Result OnSend_R_ACCOUNT_MASTERY_PAGE_RESET(PacketRead reader, out User.Mastery.ResetCacheData resetCacheData)
        {
            resetCacheData = new User.Mastery.ResetCacheData();
            Packet.Unlock(PROTOCOL_TYPE.R_MASTERY_PAGE_RESET);
            WaitingUI.Active(false);

            Net.Result result = new Result(reader);
            if (result.isOK)
            {
                resetCacheData.costType = (MoneyType)reader.ReadInt32();
                resetCacheData.costValue = reader.ReadInt32();
                resetCacheData.point = reader.ReadInt32();
                resetCacheData.page = reader.ReadInt32();
            }
            return result;
        }
        #region [CHALLENGE_MOVE]
        #region [CHALLENGE_FACADE]
        /// <summary>
        /// Requests the challenge main screen data. The request carries no payload beyond the
        /// protocol type.
        /// </summary>
        public static Result OnSend_R_CHALLENGE_MAIN_ENTER()
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_MAIN_ENTER))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_MAIN_ENTER);
            return (writer.SendPacketEx() ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// On success, updates ChallengeManager's weekly list and weekly rank, then rebuilds the
        /// five-slot ranker preview from the rank entries in the reply.
        /// </summary>
        public static Result OnRecv_A_CHALLENGE_MAIN_ENTER(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_MAIN_ENTER);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                // 주간 컨텐츠 정보
                int activeWeeklyContentTID = reader.ReadInt32();
                // The four ints must be read in this order: content TID (above), reward mask,
                // rank, point.
                int weeklyAchievementRewardMask = reader.ReadInt32();
                int weeklyRank = reader.ReadInt32();
                int weeklyPoint = reader.ReadInt32();

                // 유저 전체 업적, 나의 업적
                int achievementKind = Challenge.Utility.GetAchievementKind(
                    activeWeeklyContentTID, Challenge.Achievement.AllUser);
                // The maximum is looked up from the active content TID for the My achievement,
                // while achievementKind above uses AllUser.
                int myAchievementMax = Challenge.Utility.GetAchievementMaxCount(
                    activeWeeklyContentTID, Challenge.Achievement.My);

                Challenge.ExpireTimer expire;
                // This reply carries no expiry, so the schedule state gets a default ExpireTimer.
                // The lobby reply supplies a real one through GetExpireTimer.
                expire = default(Challenge.ExpireTimer);

                Singleton<ChallengeManager>.Inst.weeklyList.
                    SetWeeklyContent(weeklyAchievementRewardMask);
                Singleton<ChallengeManager>.Inst.userInfo.weeklyRank = weeklyRank;

                // The player's own achievement progress is built from weeklyPoint against the
                // table maximum for My.
                Singleton<ChallengeManager>.Inst.weeklyList.
                    Set(new Challenge.AchievementState(Challenge.Achievement.My,
                    weeklyPoint, myAchievementMax));
                Singleton<ChallengeManager>.Inst.weeklyList.
                    Set(new Challenge.WeeklyScheduleState(activeWeeklyContentTID,
                    achievementKind, expire));

                MainMenu.RankerEx rankers = Singleton<ChallengeManager>.Inst.rankers;
                // Clearing first makes the list reflect only this reply rather than adding to
                // entries from an earlier call.
                rankers.Clear();
                byte rankCount = reader.ReadByte();
                for (int i = 0; i < rankCount; i++)
                {
                    Challenge.RankerInfo rankerInfo;
                    // OnRead_A_CHALLENGE_USER_INFO consumes one full entry from the stream; only
                    // accountID, rank and name are copied into the preview entry.
                    OnRead_A_CHALLENGE_USER_INFO(reader, out rankerInfo);

                    MainMenu.Ranker rankinfo = new MainMenu.Ranker();
                    rankinfo.accountID = rankerInfo.accountID;
                    rankinfo.ranking = rankerInfo.rank;
                    rankinfo.accountName = rankerInfo.name;
                    // Every entry is added with the same first argument, 0.
                    rankers.Add(0, rankinfo);
                }
                // Pads the preview to five slots. For example, with rankCount 3 the loop runs
                // twice and adds empty entries ranked 4 and 5 with accountID 0 and a null name.
                // With a rankCount of 5 or more, 5 - rankCount is not positive and nothing is
                // added.
                for (int i = 0; i < (5 - rankCount); i++)
                {
                    MainMenu.Ranker rankinfo = new MainMenu.Ranker();
                    rankinfo.accountID = 0;
                    rankinfo.accountName = null;
                    rankinfo.ranking = rankCount + 1 + i;
                    rankers.Add(0, rankinfo);
                }
                // Sorting runs after padding, so the empty placeholders are ordered together with
                // the real entries.
                rankers.Sort();
            }
            return result;
        }
        #endregion
        #region [CHALLENGE_LOBBY]
        /// <summary>
        /// Requests the challenge lobby data with no payload, and pairs with
        /// OnRecv_A_CHALLENGE_LOBBY_ENTER.
        /// </summary>
        public static Result OnSend_R_CHALLENGE_LOBBY_ENTER()
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_LOBBY_ENTER))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_LOBBY_ENTER);
            return (writer.SendPacketEx() ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// rewardList is replaced with a new list only on success; on failure the caller's list is
        /// left as it was. The payload starts with eight ints in a fixed order, followed by several
        /// byte-counted sections that must also be read in sequence.
        /// </summary>
        public static Result OnRecv_A_CHALLENGE_LOBBY_ENTER(
            PacketRead reader, ref List<Challenge.WeeklyAchievementReward> rewardList)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_LOBBY_ENTER);
            WaitingUI.Active(false);

            Result result = new Result(reader);
            if (result.isOK)
            {
                int activeWeeklyTID = reader.ReadInt32();
                int challengePoint = reader.ReadInt32();
                int weeklyContentRewardMask = reader.ReadInt32();
                int expireTime = reader.ReadInt32();
                int myAchievement = reader.ReadInt32();
                int allUserAchievement = reader.ReadInt32();
                int completeDailyContent = reader.ReadInt32();
                int weeklyPlayCount = reader.ReadInt32();

                // achievementKind comes from the AllUser achievement, while separate maximums are
                // looked up for AllUser and My so that both progress states below can be built.
                int achievementKind = Challenge.Utility.GetAchievementKind(
                    activeWeeklyTID, Challenge.Achievement.AllUser);
                int allUserAchievementMax = Challenge.Utility.GetAchievementMaxCount(
                    activeWeeklyTID, Challenge.Achievement.AllUser);
                int myAchievementMax = Challenge.Utility.GetAchievementMaxCount(
                    activeWeeklyTID, Challenge.Achievement.My);

                /// 챌린지 포인트 세팅
                Singleton<UserInfo>.Inst.SetMoney(MoneyType.ChallengePoint,
                    challengePoint);
                /// 주간 컨텐츠 보상정보 세팅
                Singleton<ChallengeManager>.Inst.weeklyList.SetWeeklyContent(weeklyContentRewardMask);
                /// 컨텐츠 만료, 업적 상황 세팅
                Singleton<ChallengeManager>.Inst.weeklyList.Set(new Challenge.
                    WeeklyScheduleState(activeWeeklyTID, achievementKind, 
                    Challenge.Utility.GetExpireTimer(expireTime)));

                // The reply carries progress for all users and for the player, and each is stored
                // against its own maximum.
                Singleton<ChallengeManager>.Inst.weeklyList.Set(new Challenge.AchievementState(
                    Challenge.Achievement.AllUser, allUserAchievement, allUserAchievementMax));
                Singleton<ChallengeManager>.Inst.weeklyList.Set(new Challenge.AchievementState(
                    Challenge.Achievement.My, myAchievement, myAchievementMax));
                // The play-count state pairs the completed daily content count with the weekly
                // play count. OnRecv_A_CHALLENGE_WEEKLY_BUY_PLAY_COUNT later reads the latter back
                // as playCount.max.
                Singleton<ChallengeManager>.Inst.weeklyList.Set(new Challenge.
                    PlayCountState(completeDailyContent, weeklyPlayCount));

                // Each daily entry is an int TID followed by a flag byte. Only the value 1 counts
                // as reward received; any other byte becomes false.
                byte dailyContentCnt = reader.ReadByte();
                for (int i = 0; i < dailyContentCnt; i++)
                {
                    int dailyTid = reader.ReadInt32();
                    byte isRecvReward = reader.ReadByte();
                    Singleton<ChallengeManager>.Inst.dailyList.Set(new Challenge.
                        DailyContentInfo(dailyTid, 1 == isRecvReward));
                }

                // Each weekly reward entry is two ints: a content reward TID and its achievement
                // reward mask.
                rewardList = new List<Challenge.WeeklyAchievementReward>();
                byte wkRewardCount = reader.ReadByte();
                for (int i = 0; i < wkRewardCount; i++)
                {
                    int contentRewadTid = reader.ReadInt32();
                    int achievementRewardMask = reader.ReadInt32();
                    Challenge.WeeklyAchievementReward reward = new Challenge.
                        WeeklyAchievementReward(contentRewadTid, achievementRewardMask);
                    rewardList.Add(reward);
                }

                byte banCount = reader.ReadByte();
                for (int i = 0; i < banCount; i++)
                {
                    int startTime = reader.ReadInt32();// unixtimestamp
                    int endTime = reader.ReadInt32();// untixtimestamp
                }

                byte activeSetCount = reader.ReadByte();
                for (int i = 0; i < activeSetCount; i++)
                {
                    int activeSetHandle = reader.ReadInt32();
                    int activeSetTId = reader.ReadInt32();
                }
            }
            return result;
        }
        #endregion
        #region [CHALLENGE_RANKING_PAGE]
        public static Result OnSend_R_CHALLENGE_WEEKLY_MY_RANK_INFO()
        {
            return Result.OK;
        }
        public static Result OnRecv_A_CHALLENGE_WEEKLY_MY_RANK_INFO(PacketRead reader)
        {
            return Result.OK;
        }
        /// <summary>
        /// Requests one page of the weekly user ranking. curPage is sent as-is, and the reply
        /// echoes back the page actually returned.
        /// </summary>
        public static Result OnSend_R_CHALLENGE_WEEKLY_USER_RANK(int curPage)
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_WEEKLY_USER_RANK))
            {
                return Result.Locked;
            }

            WaitingUI.Active(true);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_WEEKLY_USER_RANK);
            writer.Serialize(curPage);
            return (writer.SendPacketEx() ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// rankers is created before the status check, so callers get an empty, non-null object on
        /// failure. Read order on success: curPage, maxPage, the player's rank and rank point, a
        /// byte count, then that many ranker entries.
        /// </summary>
        public static Result OnRecv_A_CHALLENGE_WEEKLY_USER_RANK(PacketRead reader,
            out ChallengeRankers rankers)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_WEEKLY_USER_RANK);
            WaitingUI.Active(false);

            rankers = new ChallengeRankers();
            Result result = new Result(reader);
            if (result.isOK)
            {
                rankers.curPage = reader.ReadInt32();
                rankers.maxPage = reader.ReadInt32();
                int weeklyRank = reader.ReadInt32();
                int weeklyRankPoint = reader.ReadInt32();
                // The player's own rank and point from this reply overwrite the values stored by
                // the main-entry and lobby handlers.
                Singleton<ChallengeManager>.Inst.userInfo.weeklyRank = weeklyRank;
                Singleton<ChallengeManager>.Inst.userInfo.SetWeeklyRankPoint(weeklyRankPoint);
                byte rankCount = reader.ReadByte();
                for (int i = 0; i < rankCount; i++)
                {
                    Challenge.RankerInfo rankerInfo;
                    OnRead_A_CHALLENGE_USER_INFO(reader, out rankerInfo);
                    rankers.Add(rankerInfo);
                }
                // Entries are added in stream order and then sorted by rank, so the page does not
                // depend on the server's send order.
                rankers.SortByRank();
            }
            return result;
        }
        /// <summary>
        /// Requests the former rankers for a schedule TID. Unlike the lobby requests, no waiting
        /// indicator is shown, and the reply handler does not switch one off.
        /// </summary>
        public static Result OnSend_R_CHALLENGE_FORMER_RANKER(int scheduleTID)
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_FORMER_RANKER))
            {
                return Result.Locked;
            }

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_FORMER_RANKER);
            writer.Serialize(scheduleTID);
            return (writer.SendPacketEx() ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// users is always a new list, empty on failure, holding entries in the order the server
        /// sent them without sorting.
        /// </summary>
        public static Result OnRecv_A_CHALLENGE_FORMER_RANKER(PacketRead reader,
            out List<Challenge.RankerInfo> users)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_FORMER_RANKER);

            users = new List<Challenge.RankerInfo>();
            Result result = new Result(reader);
            if (result.isOK)
            {
                byte formerRankCount = reader.ReadByte();
                for (int i = 0; i < formerRankCount; i++)
                {
                    Challenge.RankerInfo rankerInfo;
                    OnRead_A_CHALLENGE_USER_INFO(reader, out rankerInfo);
                    users.Add(rankerInfo);
                }
            }
            return result;
        }
        #endregion
        #region [CHALLENGE_CONTENTS_PAGE]
        public static Result OnSend_R_CHALLENGE_HALL_OF_FAME()
        {
            return Result.OK;
        }
        public static Result OnRecv_A_CHALLENGE_HALL_OF_FAME(PacketRead reader)
        {
            return Result.OK;
        }
        /// <summary>
        /// Buys extra plays for a content TID under its own lock, without the waiting indicator.
        /// </summary>
        public static Result OnSend_R_CHALLENGE_WEEKLY_BUY_PLAY_COUNT(int contentTID)
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_WEEKLY_BUY_PLAY_COUNT))
            {
                return Result.Locked;
            }

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_WEEKLY_BUY_PLAY_COUNT);
            writer.Serialize(contentTID);
            return (writer.SendPacketEx() ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// On success, reads the completed count, a money type as int and the new money amount as a
        /// 64-bit value, then updates the play-count state and the wallet.
        /// </summary>
        public static Result OnRecv_A_CHALLENGE_WEEKLY_BUY_PLAY_COUNT(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_WEEKLY_BUY_PLAY_COUNT);

            Result result = new Result(reader);
            if (result.isOK)
            {
                int completeDailyCnt = reader.ReadInt32();
                int moneyType = reader.ReadInt32();
                long moneyValue = reader.ReadInt64();

                // The maximum is taken from the currently stored active content, so only the
                // completed count changes. For example, with a stored max of 3 and a reply of 1,
                // the state becomes PlayCountState(1, 3). activeContent and playCount must already
                // be set, which the lobby handler does.
                int max = Singleton<ChallengeManager>.Inst.weeklyList.activeContent.playCount.max;
                Singleton<ChallengeManager>.Inst.weeklyList.Set(new Challenge.
                    PlayCountState(completeDailyCnt, max));
                // The int money type is cast to MoneyType, and the amount replaces the stored
                // value.
                Singleton<UserInfo>.Inst.SetMoney((MoneyType)moneyType, moneyValue);
            }
            return result;
        }
        public static Result OnSend_R_CHALLENGE_WEEKLY_LOBBY_ENTER()
        {
            return Result.OK;
        }
        public static Result OnRecv_A_CHALLENGE_WEEKLY_LOBBY_ENTER(PacketRead reader)
        {
            return Result.OK;
        }
        #endregion
        #region [CHALLENGE_DAILY_CONTENT]
        public static Result OnSend_R_CHALLENGE_DAILY_LOBBY_ENTER()
        {
            return Result.OK;
        }
        public static Result OnRecv_A_CHALLENGE_DAILY_LOBBY_ENTER(PacketRead reader)
        {
            return Result.OK;
        }
        #endregion
        #region [CHALLENGE_TIEBREAK]
        /// <summary>
        /// Requests the daily tie-break lobby for one content TID, and pairs with
        /// OnRecv_A_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER.
        /// </summary>
        public static Result OnSend_R_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER(int contentTID)
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER))
            {
                return Result.Locked;
            }

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER);
            writer.Serialize(contentTID);
            return (writer.SendPacketEx() ? Result.OK : Result.Failed);
        }
        public static Result OnRecv_A_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER);

            Result result = new Result(reader);
            if (result.isOK)
            { }
            return result;
        }
        /// <summary>
        /// Starts a daily tie-break game for one content TID under its own lock.
        /// </summary>
        public static Result OnSend_R_CHALLENGE_TIE_BREAK_DAILY_INGAME_START(int contentTID)
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_DAILY_INGAME_START))
            {
                return Result.Locked;
            }

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_DAILY_INGAME_START);
            writer.Serialize(contentTID);
            return (writer.SendPacketEx() ? Result.OK : Result.Failed);
        }
        public static Result OnRecv_A_CHALLENGE_TIE_BREAK_DAILY_INGAME_START(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_DAILY_INGAME_START);

            Result result = new Result(reader);
            if (result.isOK)
            { }
            return result;
        }
        /// <summary>
        /// Wire layout: contentTID, a one-byte entry count, then an (int record, int value) pair
        /// per entry, with record cast from its enum. lst must not be null, since its Count is read
        /// directly.
        /// </summary>
        public static Result OnSend_R_CHALLENGE_TIE_BREAK_DAILY_INGAME_END(int contentTID, List<Challenge.TieBreak.MatchRecord> lst)
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_DAILY_INGAME_END))
            {
                return Result.Locked;
            }

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_DAILY_INGAME_END);
            writer.Serialize(contentTID);
            writer.Serialize((byte)lst.Count);
            for (int i = 0; i < lst.Count; i++)
            {
                int record = (int)lst[i].record;
                int value = lst[i].value;
                writer.Serialize(record);
                writer.Serialize(value);
            }
            return (writer.SendPacketEx() ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// Parses the daily tie-break result: track, reward flag, reward item TID and count, a byte
        /// count, then (type, value, score) triples. totalPoint sums every score, but a record slot
        /// is filled only when its value is positive. For example, (A, 0, 5) and (B, 3, 10) give
        /// totalPoint 15, with records[0] null and records[1] set.
        /// </summary>
        public static Result OnRecv_A_CHALLENGE_TIE_BREAK_DAILY_INGAME_END(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_DAILY_INGAME_END);

            Result result = new Result(reader);
            if (result.isOK)
            {
                Challenge.TieBreak.MatchReward matchRwd = new Challenge.TieBreak.MatchReward();
                int track = reader.ReadInt32();
                byte isRecv = reader.ReadByte();
                int itemTID = reader.ReadInt32();
                int itemCount = reader.ReadInt32();
                matchRwd.reward = new ItemUnitEx(itemTID, itemCount);
                matchRwd.isRecvReward = (1 == isRecv);
                byte recordCount = reader.ReadByte();
                matchRwd.records = new Challenge.TieBreak.MatchRecord[recordCount];

                // The daily list entry for this track gets its reward flag before the records are
                // read. As in the lobby handler, only the byte 1 counts as received.
                Singleton<ChallengeManager>.Inst.dailyList.Set(
                    new Challenge.DailyContentInfo(track, (1 == isRecv)));
                matchRwd.totalPoint = 0;
                for (int i = 0; i < recordCount; i++)
                {
                    int recordType = reader.ReadInt32();
                    int recordValue = reader.ReadInt32();
                    int score = reader.ReadInt32();
                    matchRwd.totalPoint += score;
                    if (0 < recordValue)
                    {
                        matchRwd.records[i] = new Challenge.TieBreak.MatchRecord(
                            (Challenge.Record)recordType, recordValue, score);
                    }
                }
                // The finished reward object replaces the one stored on the daily tie-break
                // manager, where later code can read it.
                Singleton<ChallengeManager>.Inst.tieBreakMgr.daily.matchReward = matchRwd;
            }
            return result;
        }
        /// <summary>
        /// Requests the weekly tie-break lobby for one content TID.
        /// </summary>
        public static Result OnSend_R_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER(int contentTID)
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER))
            {
                return Result.Locked;
            }

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER);
            writer.Serialize(contentTID);
            return (writer.SendPacketEx() ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// On success, stores the player's weekly rank and sets both the current and the maximum
        /// difficulty to the highest difficulty the server reports as completed.
        /// </summary>
        public static Result OnRecv_A_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER);

            Result result = new Result(reader);
            if (result.isOK)
            {
                int weeklyRank = reader.ReadInt32();
                int completeMaxDifficult = reader.ReadInt32();

                Singleton<ChallengeManager>.Inst.userInfo.weeklyRank = weeklyRank;

                Singleton<ChallengeManager>.Inst.tieBreakMgr.weekly.curDifficult
                    = completeMaxDifficult;
                Singleton<ChallengeManager>.Inst.tieBreakMgr.weekly.maxDifficult = completeMaxDifficult;
            }
            return result;
        }
        /// <summary>
        /// Field order on the wire is contentTID, curDifficult, OpponentLineUpTID. The inner braces
        /// only group the writes and do not change scope for anything used later.
        /// </summary>
        public static Result OnSend_R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START(
            int contentTID, int curDifficult, int OpponentLineUpTID)
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START))
            {
                return Result.Locked;
            }

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START);
            {
                writer.Serialize(contentTID);
                writer.Serialize(curDifficult);
                writer.Serialize(OpponentLineUpTID);
            }
            return (writer.SendPacketEx() ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// The server's completed and maximum play counts replace the stored play-count state
        /// entirely, unlike the purchase handler, which keeps the stored max.
        /// </summary>
        public static Result OnRecv_A_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START);

            Result result = new Result(reader);
            if (result.isOK)
            {
                int completePlayCount = reader.ReadInt32();
                int maxPlayCount = reader.ReadInt32();

                Singleton<ChallengeManager>.Inst.weeklyList.Set(
                    new Challenge.PlayCountState(completePlayCount, maxPlayCount));
            }
            return result;
        }
        /// <summary>
        /// Uses the same layout as the daily end request: contentTID, a one-byte count, then (int
        /// record, int value) pairs.
        /// </summary>
        public static Result OnSend_R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END(
            int contentTID, List<Challenge.TieBreak.MatchRecord> lst)
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END))
            {
                return Result.Locked;
            }

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END);
            writer.Serialize(contentTID);
            writer.Serialize((byte)lst.Count);
            for (int i = 0; i < lst.Count; i++)
            {
                int record = (int)lst[i].record;
                int value = lst[i].value;
                writer.Serialize(record);
                writer.Serialize(value);
            }
            return (writer.SendPacketEx() ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// Read order on success: next difficulty, content TID, achieve type and value, reward item
        /// TID and count, a byte count, then (type, value, score) triples. Scores and null slots
        /// for non-positive values follow the same rules as the daily handler.
        /// </summary>
        public static Result OnRecv_A_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END);

            Result result = new Result(reader);
            if (result.isOK)
            {
                Challenge.TieBreak.MatchReward matchRwd = new Challenge.TieBreak.MatchReward();
                int nextDifficult = reader.ReadInt32();
                int contentTID = reader.ReadInt32();
                int achieveType = reader.ReadInt32();
                int achieveValue = reader.ReadInt32();
                int itemTID = reader.ReadInt32();
                int itemCount = reader.ReadInt32();
                matchRwd.reward = new ItemUnitEx(itemTID, itemCount);
                matchRwd.totalPoint = 0;
                matchRwd.achieveType = (Challenge.Record)achieveType;
                matchRwd.achieveValue = achieveValue;
                byte recordCount = reader.ReadByte();
                matchRwd.records = new Challenge.TieBreak.MatchRecord[recordCount];
                for (int i = 0; i < recordCount; i++)
                {
                    int recordType = reader.ReadInt32();
                    int recordValue = reader.ReadInt32();
                    int score = reader.ReadInt32();
                    matchRwd.totalPoint += score;
                    if (0 < recordValue)
                    {
                        matchRwd.records[i] = new Challenge.TieBreak.MatchRecord(
                            (Challenge.Record)recordType, recordValue, score);
                    }
                }
                // After storing the reward, both the current and the maximum difficulty move to
                // the server's next difficulty, so the next start request uses it.
                Singleton<ChallengeManager>.Inst.tieBreakMgr.weekly.matchReward = matchRwd;
                Singleton<ChallengeManager>.Inst.tieBreakMgr.weekly.curDifficult = nextDifficult;
                Singleton<ChallengeManager>.Inst.tieBreakMgr.weekly.maxDifficult = nextDifficult;
            }
            return result;
        }
        /// <summary>
        /// Sends a per-turn record notification without Packet.Lock or the waiting indicator, so
        /// repeated calls are not blocked here.
        /// </summary>
        public static Result OnSend_N_CHALLENGE_TIE_BREAK_TURNEND(int recordType, int recordValue)
        {
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.N_CHALLENGE_TIE_BREAK_TURNEND);
            writer.Serialize(recordType);
            writer.Serialize(recordValue);
            return (writer.SendPacketEx() ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// Sends a notification with no payload and no lock, reporting only whether the packet was
        /// handed off.
        /// </summary>
        public static Result OnSend_N_CHALLENGE_FORCE_QIUT()
        {
            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.N_CHALLENGE_FORCE_QIUT);
            return (writer.SendPacketEx() ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// Reads one ranker entry in fixed order: accountID int32, accountExp int64, emblemTID,
        /// rank, point, then the name string. The main-entry, weekly-rank and former-ranker
        /// handlers all use it, so changing the order affects all three replies.
        /// </summary>
        private static void OnRead_A_CHALLENGE_USER_INFO(PacketRead reader, out Challenge.RankerInfo user)
        {
            user = new Challenge.RankerInfo();
            user.accountID = reader.ReadInt32();
            user.accountExp = reader.ReadInt64();
            user.emblemTID = reader.ReadInt32();
            user.rank = reader.ReadInt32();
            user.point = reader.ReadInt32();
            user.name = reader.ReadString();
        }
        #endregion
        #region [CHALLENGE_HR_RACE]
        /// <summary>
        /// Requests the daily HR race lobby with no payload, under its own lock and without the
        /// waiting indicator.
        /// </summary>
        public static Result OnSend_R_CHALLENGE_HR_RACE_DAILY_LOBBY_ENTER()
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_DAILY_LOBBY_ENTER))
            {
                return Result.Locked;
            }

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_DAILY_LOBBY_ENTER);

            return (writer.SendPacketEx() ? Result.OK : Result.Failed);
        }
        public static Result OnRecv_A_CHALLENGE_HR_RACE_DAILY_LOBBY_ENTER(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_DAILY_LOBBY_ENTER);

            Result result = new Result(reader);
            if (result.isOK)
            { }
            return result;
        }
        /// <summary>
        /// Starts a daily HR race game for one content TID.
        /// </summary>
        public static Result OnSend_R_CHALLENGE_HR_RACE_DAILY_INGAME_START(int contentTID)
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_DAILY_INGAME_START))
            {
                return Result.Locked;
            }

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_DAILY_INGAME_START);
            writer.Serialize(contentTID);
            return (writer.SendPacketEx() ? Result.OK : Result.Failed);
        }
        public static Result OnRecv_A_CHALLENGE_HR_RACE_DAILY_INGAME_START(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_DAILY_INGAME_START);

            Result result = new Result(reader);
            if (result.isOK)
            { }
            return result;
        }
        /// <summary>
        /// Ends a daily HR race game for one content TID. No per-turn records are sent, unlike the
        /// tie-break end requests.
        /// </summary>
        public static Result OnSend_R_CHALLENGE_HR_RACE_DAILY_INGAME_END(int contentTID)
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_DAILY_INGAME_END))
            {
                return Result.Locked;
            }

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_DAILY_INGAME_END);
            writer.Serialize(contentTID);

            return (writer.SendPacketEx() ? Result.OK : Result.Failed);
        }
        /// <summary>
        /// On success, walks the payload in order: clear TID, reward flag byte, reward item TID and
        /// count, a byte count, then five ints per entry.
        /// </summary>
        public static Result OnRecv_A_CHALLENGE_HR_RACE_DAILY_INGAME_END(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_DAILY_INGAME_END);

            Result result = new Result(reader);
            if (result.isOK)
            {
                int clearTID = reader.ReadInt32();
                byte isRecvReward = reader.ReadByte();
                int rewardItemTID = reader.ReadInt32();
                int rewardItemCount = reader.ReadInt32();
                byte hrCount = reader.ReadByte();
                for (int i = 0; i < hrCount; i++)
                {
                    int pitcherTID = reader.ReadInt32();
                    int batterTID = reader.ReadInt32();
                    int recentRecord = reader.ReadInt32();
                    int distanceRecord = reader.ReadInt32();// cm
                    int myPitcherTID = reader.ReadInt32();
                }
            }
            return result;
        }
        /// <summary>
        /// Requests the weekly HR race lobby for one content TID.
        /// </summary>
        public static Result OnSend_R_CHALLENGE_HR_RACE_WEEKLY_LOBBY_ENTER(int contentTID)
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_WEEKLY_LOBBY_ENTER))
            {
                return Result.Locked;
            }

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_WEEKLY_LOBBY_ENTER);
            writer.Serialize(contentTID);

            return (writer.SendPacketEx() ? Result.OK : Result.Failed);
        }
        public static Result OnRecv_A_CHALLENGE_HR_RACE_WEEKLY_LOBBY_ENTER(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_WEEKLY_LOBBY_ENTER);

            Result result = new Result(reader);
            if (result.isOK)
            { }
            return result;
        }
        /// <summary>
        /// Starts a weekly HR race game. Field order on the wire is contentTID, pitcherTID,
        /// batterTID.
        /// </summary>
        public static Result OnSend_R_CHALLENGE_HR_RACE_WEEKLY_INGAME_START(
            int contentTID, int pitcherTID, int batterTID)
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_WEEKLY_INGAME_START))
            {
                return Result.Locked;
            }

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_CHALLENGE_HR_RACE_WEEKLY_INGAME_START);
            {
                writer.Serialize(contentTID);
                writer.Serialize(pitcherTID);
                writer.Serialize(batterTID);
            }
            return (writer.SendPacketEx() ? Result.OK : Result.Failed);
        }
        #endregion
        #endregion
    }
}
