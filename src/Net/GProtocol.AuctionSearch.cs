using System;
using System.Collections.Generic;

namespace Net
{
    public static partial class GProtocol
    {
        /// <summary>
        /// The same search with no sell-type filter, followed by the sort order and the price
        /// bounds (-1 for no bound).
        /// </summary>
        public static Result OnSend_R_AUCTION_SEARCH(List<int> lstPlayers, int page, int sortType, long minPrice, long maxPrice)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_SEARCH) == false)
                return Result.Locked;
            WaitingUI.Active(true, null);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_SEARCH, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize((UInt16)lstPlayers.Count);
            for (int i = 0; i < lstPlayers.Count; ++i)
                writer.Serialize(lstPlayers[i]);
            writer.Serialize((byte)0);
            writer.Serialize(page);
            writer.Serialize(sortType);
            writer.Serialize(minPrice);
            writer.Serialize(maxPrice);

            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
    }
}
