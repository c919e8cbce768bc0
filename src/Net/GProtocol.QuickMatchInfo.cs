/*
 * Requests the quick-match main-menu statistics and the quick-match info from the server, and
 * handles each reply. Each send takes a per-protocol lock with Packet.Lock and returns
 * Result.Locked if that lock is already held. The matching receive handler releases the lock
 * before it parses anything, so one request's reply must arrive before the same request can go out
 * again. Payload fields are read only when the Result built from the reader is OK, and in the
 * order the server wrote them. A connection callback switches to quick-match mode and joins the
 * game once the connection succeeds.
 */
using LitJson;
using UnityEngine;

namespace Net
{
    using System;

    public static partial class GProtocol
    {
        #region QuickMatch_MainInfo
        public static Result OnSend_R_QUICKMATCH_MAININFO()
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_MAININFO))
            { return Result.Locked; }

            var packet = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_MAININFO, PACKET_ENCRYPT_TYPE.pET_NONE);

            return packet.SendPacketEx() == false ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_QUICKMATCH_MAININFO(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_MAININFO);

            var result = new Result(reader);

            if (result.isOK)
            {
                // The count is a single byte, so there are at most 255 entries. If any entry fails
                // to parse, the method returns INVALID_CONDITION at once; entries added before it
                // stay in statistic and Calculate is skipped.
                var statisticCount = reader.ReadByte();
                for (int i = 0; i < statisticCount; ++i)
                {
                    var data = new QuickMatch.Statistic.Data();
                    if (false == ReadPacket_Statistic(reader, ref data))
                    { return new Result(result.server, RESULT.INVALID_CONDITION); }

                    quickMatchMgrX.mainMenuInfo.statistic.Add(data);
                }

                // Calculate runs once, after the loop, so it sees the complete statistic list.
                quickMatchMgrX.mainMenuInfo.Calculate();
            }

            return result;
        }
        #endregion

        #region QuickMatch_Info
        /// <summary>
        /// On success this sets quick-match mode and sends the join request with the ASERVER device
        /// ID and the game number from setInfo. On failure it does nothing.
        /// </summary>
        private static void OnConnectResult_QuickMatch(NetworkResult result)
        {
            if (result.bResult)
            {
                GameData.OnMatchMode(Match.GameMode.QuickMatch, Match.GameSubMode.None);
                OnSend_R_USER_JOIN(GetDeviceID(SERVER_TYPE.ASERVER), quickMatchMgrX.matchInfo.matchDataMgr.setInfo.gameNo);
            }
        }

        public static Result OnSend_R_QUICKMATCH_INFO()
        {
            if (false == Packet.Lock(PROTOCOL_TYPE.R_QUICKMATCH_INFO))
            { return Result.Locked; }
            WaitingUI.Active(true);

            var packet = netMgr.PacketEx(PROTOCOL_TYPE.R_QUICKMATCH_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);

            return packet.SendPacketEx() == false ? Result.Failed : Result.OK;
        }

        public static Result OnRecv_A_QUICKMATCH_INFO(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_QUICKMATCH_INFO);
            WaitingUI.Active(false);

            var result = new Result(reader);

            if (result.isOK)
            {
                // The server sends the roster update time as an OLE Automation date double, and
                // DateTime.FromOADate converts it.
                quickMatchMgr.SetRosterUpdateTime(DateTime.FromOADate(reader.ReadDouble()));
                int tid_homeTeam = reader.ReadInt32();
                int tid_result = reader.ReadInt32();
                int grade_myTeam = reader.ReadInt32();

                // Bookmarks and history are cleared before reading, so the reply replaces earlier
                // data instead of merging with it. Bookmark slot i receives the i-th TID read.
                quickMatchMgr.ClearBookmarkTeam();
                quickMatchMgr.ClearMatchHistory();

                var bookmarkCount = reader.ReadByte();
                for (int i = 0; i < bookmarkCount; ++i)
                {
                    int bookmark = reader.ReadInt32();
                    quickMatchMgr.SetBookmarkTeamTID(i, bookmark);
                }
            }

            return result;
        }
        #endregion
    }
}
