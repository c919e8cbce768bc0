/*
 * Client side of the auction protocol. Each feature pairs an OnSend_R_ method with an OnRecv_A_
 * method. The send method claims Packet.Lock for its protocol type, shows the waiting UI,
 * serializes its arguments and sends. The receive method releases that same lock, hides the UI,
 * builds a Result from the reader and, only when it is OK, reads the payload in wire order. List
 * replies rebuild the shared pages under myClubMgr.auctionMgr (recruit, interest, regist, bid);
 * other replies update the roster and userInfo money, or hand parsed data back through out
 * parameters. Several replies share one listing layout, so a change to the server's field order
 * has to be mirrored in each of those loops.
 */
#region USING

using System;
using System.Collections.Generic;
using UnityEngine;
using MyClub;

#endregion

namespace Net
{
    public static partial class GProtocol
    {
        /// DEFAULT
        public static Result OnRecv_A_AUCTION_DEFAULT_LIST(PacketRead reader)
        {
            // The lock is released and the UI hidden before the Result check, so both happen for
            // failed replies as well as OK ones.
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_DEFAULT_LIST);
            WaitingUI.Active(false, null);
            
            // Result reads its part of the reader first, and every read below starts where it
            // stops. When isOK is false, no payload is read and no page is touched.
            Result result = new Result(reader);
            if (result.isOK == true)
            {
                // The recruit page is emptied before filling, so each reply replaces the shown
                // page instead of adding to it. A reply with zero goods leaves the page empty.
                myClubMgr.auctionMgr.recruit.Clear();

                // The header has a fixed order: an Int32 time value, max page, current page, then
                // the two bid counters as single bytes, so each counter ranges 0 to 255.
                int todayRemainTime = reader.ReadInt32();
                myClubMgr.auctionMgr.recruit.maxPage = reader.ReadInt32();
                myClubMgr.auctionMgr.recruit.currPage = reader.ReadInt32();
                myClubMgr.auctionMgr.recruit.remainBicCount = reader.ReadByte();
                myClubMgr.auctionMgr.recruit.maxBidCount = reader.ReadByte();
                // isDefault marks the page as filled by this default listing; the search reply
                // sets it false, so readers of the flag can tell the two sources apart.
                myClubMgr.auctionMgr.recruit.isDefault = true;

                // The registered-bid block comes before the goods on the wire, so its trade
                // numbers are gathered first and matched against each listing further down.
                List<long> lstRegistBid = new List<long>();
                // Each entry is an Int64 trade number followed by an Int64 time, 16 bytes in all.
                // The count is one byte, so at most 255 entries.
                byte registBidCnt = reader.ReadByte();
                for (int i = 0; i < registBidCnt; ++i)
                {
                    lstRegistBid.Add(reader.ReadInt64());
                    long time = reader.ReadInt64(); // 남은 입찰 시간 사용하지 않음
                }

                // The goods count is also a byte, so one page carries at most 255 listings.
                byte cnt = reader.ReadByte();
                for (int i = 0; i < cnt; ++i)
                {
                    MyClub.AuctionGoods goods = new MyClub.AuctionGoods();
                    // Listing fields are read in this exact order: trade number, sell type byte,
                    // registering user key, start price, bid count, high price. Reordering any
                    // read shifts every value after it.
                    goods.tradeNo = reader.ReadInt64();
                    goods.sellType = (SellType)reader.ReadByte();
                    goods.userKey_Regist = reader.ReadInt32();
                    goods.startPrice = reader.ReadInt64();
                    goods.bidCount = reader.ReadInt32();
                    goods.highPrice = reader.ReadInt64();
                    // Example: with registered bids [5001, 5007], a listing with tradeNo 5007 gets
                    // true and one with 5002 gets false. Contains scans the list linearly.
                    goods.isRegistBid = lstRegistBid.Contains(goods.tradeNo);

                    // The card identity fields follow the price block. Here the special type is a
                    // single byte.
                    int cardTID = reader.ReadInt32();
                    int cardUID = reader.ReadInt32();
                    byte specialTypeTID = reader.ReadByte();
                    int playerNameTID = reader.ReadInt32();
                    int[] arrTraining;
                    int[] arrAttribute;
                    int unityDate;
                    int remainTime;
                    // OnRead_A_PLAYER_TRAINING_ATTRIBUTE reads the training and attribute arrays
                    // plus the date and remaining-time pair from the same reader, which leaves it
                    // positioned at the next listing.
                    OnRead_A_PLAYER_TRAINING_ATTRIBUTE(reader, out arrTraining, out arrAttribute, out unityDate, out remainTime);

                    // Build receives the card ids and both stat arrays. ActiveTimer then starts
                    // the countdown from the remaining time and date this listing carried.
                    goods.Build(cardTID, cardUID, specialTypeTID, playerNameTID, arrTraining, arrAttribute);
                    goods.ActiveTimer(remainTime, unityDate);

                    // Goods are added in the order the reply lists them.
                    myClubMgr.auctionMgr.recruit.AddGoods(goods);
                }
            }

            return result;
        }
        /// <summary>
        /// Sends a player search made of player ids, the wanted page, and sell types as raw bytes.
        /// Both lists are dereferenced, so neither may be null.
        /// </summary>
        public static Result OnSend_R_AUCTION_SEARCH(List<int> lstPlayers, int page, List<byte> lstSellType)
        {
            // When Packet.Lock refuses this type, the method returns Result.Locked before showing
            // the waiting UI or writing anything. OnRecv_A_AUCTION_SEARCH calls Packet.Unlock for
            // the same type.
            if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_SEARCH) == false)
                return Result.Locked;
            WaitingUI.Active(true, null);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_SEARCH, PACKET_ENCRYPT_TYPE.pET_NONE);
            // Wire layout: UInt16 id count, the ids as Int32, byte sell-type count, the sell
            // types, then the page as Int32. Example: ids [101, 202], types [1], page 3 send 2,
            // 101, 202, 1, 1, 3. The casts keep only the low bits, so more than 65535 ids or 255
            // types would send a count that disagrees with the items written.
            writer.Serialize((UInt16)lstPlayers.Count);
            for (int i = 0; i < lstPlayers.Count; ++i)
                writer.Serialize(lstPlayers[i]);

            writer.Serialize((byte)lstSellType.Count);
            for (int i = 0; i < lstSellType.Count; ++i)
                writer.Serialize(lstSellType[i]);
            // In the request the page goes after both lists, whereas in the reply the page numbers
            // come at the front of the header.
            writer.Serialize(page);

            // The bool from SendPacketEx becomes Result.OK or Result.Failed. The search results
            // themselves are applied by OnRecv_A_AUCTION_SEARCH.
            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        public static Result OnRecv_A_AUCTION_SEARCH(PacketRead reader)
        {
            // Parses the same listing layout as the default list reply; the only difference in
            // effect is isDefault.
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_SEARCH);
            WaitingUI.Active(false, null);

            Result result = new Result(reader);
            if (result.isOK == true)
            {
                myClubMgr.auctionMgr.recruit.Clear();

                int num = reader.ReadInt32();
                myClubMgr.auctionMgr.recruit.maxPage = reader.ReadInt32();
                myClubMgr.auctionMgr.recruit.currPage = reader.ReadInt32();
                myClubMgr.auctionMgr.recruit.remainBicCount = reader.ReadByte();
                myClubMgr.auctionMgr.recruit.maxBidCount = reader.ReadByte();
                // false flags the recruit page as holding search results rather than the default
                // listing.
                myClubMgr.auctionMgr.recruit.isDefault = false;

                List<long> lstRegistBid = new List<long>();
                byte registBidCnt = reader.ReadByte();
                for (int i = 0; i < registBidCnt; ++i)
                {
                    lstRegistBid.Add(reader.ReadInt64());
                    long time = reader.ReadInt64(); // 남은 입찰 시간 사용하지 않음
                }

                byte cnt = reader.ReadByte();
                for (int i = 0; i < cnt; ++i)
                {
                    MyClub.AuctionGoods goods = new MyClub.AuctionGoods();
                    goods.tradeNo = reader.ReadInt64();
                    goods.sellType = (SellType)reader.ReadByte();
                    goods.userKey_Regist = reader.ReadInt32();
                    goods.startPrice = reader.ReadInt64();
                    goods.bidCount = reader.ReadInt32();
                    goods.highPrice = reader.ReadInt64();
                    goods.isRegistBid = lstRegistBid.Contains(goods.tradeNo);

                    int cardTID = reader.ReadInt32();
                    int cardUID = reader.ReadInt32();
                    byte specialTypeTID = reader.ReadByte();
                    int playerNameTID = reader.ReadInt32();
                    int[] arrTraining;
                    int[] arrAttribute;
                    int unityDate;
                    int remainTime;
                    OnRead_A_PLAYER_TRAINING_ATTRIBUTE(reader, out arrTraining, out arrAttribute, out unityDate, out remainTime);

                    goods.Build(cardTID, cardUID, specialTypeTID, playerNameTID, arrTraining, arrAttribute);
                    goods.ActiveTimer(remainTime, unityDate);

                    myClubMgr.auctionMgr.recruit.AddGoods(goods);
                }
            }

            return result;
        }

        /// Interest
        public static Result OnSend_R_AUCTION_FAVORITE_SEARCH(List<int> lstPlayers, int page, List<byte> lstSellType)
        {
            // Same request body as OnSend_R_AUCTION_SEARCH (UInt16 id count, ids, byte type count,
            // types, page), sent under the favorite search protocol type.
            if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_FAVORITE_SEARCH) == false)
                return Result.Locked;
            WaitingUI.Active(true, null);

            PacketWriter writer = netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_FAVORITE_SEARCH, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize((UInt16)lstPlayers.Count);
            for (int i = 0; i < lstPlayers.Count; ++i)
                writer.Serialize(lstPlayers[i]);

            writer.Serialize((byte)lstSellType.Count);
            for (int i = 0; i < lstSellType.Count; ++i)
                writer.Serialize(lstSellType[i]);
            writer.Serialize(page);

            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        public static Result OnRecv_A_AUCTION_FAVORITE_SEARCH(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_FAVORITE_SEARCH);
            WaitingUI.Active(false, null);

            Result result = new Result(reader);
            if (result.isOK == true)
            {
                // The interest page is reset through ClearPage, not the Clear used on recruit. Its
                // page bounds are written just below.
                myClubMgr.auctionMgr.interest.ClearPage();

                int num = reader.ReadInt32();
                myClubMgr.auctionMgr.interest.maxPage = reader.ReadInt32();
                myClubMgr.auctionMgr.interest.currPage = reader.ReadInt32();
                // The bid counters from this reply are written to the recruit page. Every reply in
                // this file that carries these counters stores them on recruit, so recruit holds
                // the one shared copy.
                myClubMgr.auctionMgr.recruit.remainBicCount = reader.ReadByte();
                myClubMgr.auctionMgr.recruit.maxBidCount = reader.ReadByte();

                List<long> lstRegistBid = new List<long>();
                byte registBidCnt = reader.ReadByte();
                for (int i = 0; i < registBidCnt; ++i)
                {
                    lstRegistBid.Add(reader.ReadInt64());
                    long time = reader.ReadInt64(); // 남은 입찰 시간 사용하지 않음
                }

                byte cnt = reader.ReadByte();
                for (int i = 0; i < cnt; ++i)
                {
                    MyClub.AuctionGoods goods = new MyClub.AuctionGoods();
                    goods.tradeNo = reader.ReadInt64();
                    goods.sellType = (SellType)reader.ReadByte();
                    goods.userKey_Regist = reader.ReadInt32();
                    goods.startPrice = reader.ReadInt64();
                    goods.bidCount = reader.ReadInt32();
                    goods.highPrice = reader.ReadInt64();
                    goods.isRegistBid = lstRegistBid.Contains(goods.tradeNo);

                    int cardTID = reader.ReadInt32();
                    int cardUID = reader.ReadInt32();
                    byte specialTypeTID = reader.ReadByte();
                    int playerNameTID = reader.ReadInt32();
                    int[] arrTraining;
                    int[] arrAttribute;
                    int unityDate;
                    int remainTime;
                    OnRead_A_PLAYER_TRAINING_ATTRIBUTE(reader, out arrTraining, out arrAttribute, out unityDate, out remainTime);

                    goods.Build(cardTID, cardUID, specialTypeTID, playerNameTID, arrTraining, arrAttribute);
                    goods.ActiveTimer(remainTime, unityDate);

                    // Listings go to the interest page even though the parsing matches the recruit
                    // replies field for field.
                    myClubMgr.auctionMgr.interest.AddGoods(goods);
                }
            }

            return result;
        }
        /// <summary>
        /// Sends one card template id, as Int32, to add to the favorites.
        /// </summary>
        public static Result OnSend_R_AUCTION_FAVORITE_PLAYER_ADD(int CardTID)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_FAVORITE_PLAYER_ADD) == false)
            {
                return Result.Locked;
            }
            WaitingUI.Active(true, null);

            PacketWriter writer =
                netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_FAVORITE_PLAYER_ADD, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(CardTID);

            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        public static Result OnRecv_A_AUCTION_FAVORITE_PLAYER_ADD(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_FAVORITE_PLAYER_ADD);
            WaitingUI.Active(false, null);
            Result result = new Result(reader);
            if (result.isOK == true)
            {
                // The id added is the one echoed in the reply, not the value that was sent, and
                // local state changes only after the server reports OK.
                int cardTID = reader.ReadInt32();
                myClubMgr.auctionMgr.interest.AddInterest(cardTID);
            }

            return result;
        }
        public static Result OnSend_R_AUCTION_FAVORITE_PLAYER_REMOVE(int CardTID)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_FAVORITE_PLAYER_REMOVE) == false)
            {
                return Result.Locked;
            }
            WaitingUI.Active(true, null);

            PacketWriter writer =
                netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_FAVORITE_PLAYER_REMOVE, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(CardTID);

            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        public static Result OnRecv_A_AUCTION_FAVORITE_PLAYER_REMOVE(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_FAVORITE_PLAYER_REMOVE);
            WaitingUI.Active(false, null);
            Result result = new Result(reader);
            if (result.isOK == true)
            {
                int cardTID = reader.ReadInt32();
                // Removal also waits for an OK reply and uses the id the reply echoes back.
                myClubMgr.auctionMgr.interest.RemoveInterest(cardTID);
            }

            return result;
        }

        /// Regist
        public static Result OnSend_R_AUCTION_REGIST_LIST()
        {
            // This request carries no body beyond its protocol type.
            if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_REGIST_LIST) == false)
                return Result.Locked;
            WaitingUI.Active(true, null);

            PacketWriter writer =
                netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_REGIST_LIST, PACKET_ENCRYPT_TYPE.pET_NONE);
            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        public static Result OnRecv_A_AUCTION_REGIST_LIST(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_REGIST_LIST);
            WaitingUI.Active(false, null);

            Result result = new Result(reader);
            if (result.isOK == true)
            {
                // The registered listings are cleared first, so the reply fully replaces them.
                myClubMgr.auctionMgr.regist.ClearGoods();
                // There is no header or registered-bid block here: the goods count comes straight
                // after Result.
                byte cnt = reader.ReadByte();
                for (int i = 0; i < cnt; ++i)
                {
                    MyClub.AuctionGoods goods = new MyClub.AuctionGoods();
                    goods.tradeNo = reader.ReadInt64();
                    goods.sellType = (SellType)reader.ReadByte();
                    goods.userKey_Regist = reader.ReadInt32();
                    goods.startPrice = reader.ReadInt64();
                    goods.bidCount = reader.ReadInt32();
                    // This layout has an extra Int32 buyer key between bidCount and highPrice, so
                    // it cannot be read with the recruit loop unchanged.
                    goods.userKey_Buy = reader.ReadInt32();
                    goods.highPrice = reader.ReadInt64();

                    int cardTID = reader.ReadInt32();
                    int cardUID = reader.ReadInt32();
                    byte specialTypeTID = reader.ReadByte();
                    int playerNameTID = reader.ReadInt32();
                    int[] arrTraining;
                    int[] arrAttribute;
                    int unityDate;
                    int remainTime;
                    OnRead_A_PLAYER_TRAINING_ATTRIBUTE(reader, out arrTraining, out arrAttribute, out unityDate, out remainTime);

                    goods.Build(cardTID, cardUID, specialTypeTID, playerNameTID, arrTraining, arrAttribute);
                    // A listing whose buyer key and high price are both above zero gets a zero
                    // timer; any other listing uses the time from the reply. Example: userKey_Buy
                    // 42 with highPrice 1500 gives ActiveTimer(0, 0). userKey_Buy 0 gives
                    // ActiveTimer(remainTime, unityDate) whatever the high price is.
                    if (0 < goods.userKey_Buy &&
                        0L < goods.highPrice)
                    {
                        goods.ActiveTimer(0, 0);
                    }
                    else
                    {
                        goods.ActiveTimer(remainTime, unityDate);
                    }
                    myClubMgr.auctionMgr.regist.AddGoods(goods);
                }
                
                // Sorting runs once, after every listing and its timer is in place.
                myClubMgr.auctionMgr.regist.SortByRemain();
            }
            
            return result;
        }
        /// <summary>
        /// Asks for pricing data on a card before listing it. The template id and the unique id are
        /// both sent as Int32, template id first.
        /// </summary>
        public static Result OnSend_R_AUCTION_REGIST_INFO(int cardTID, int cardUID)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_REGIST_INFO) == false)
                return Result.Locked;
            WaitingUI.Active(true, null);

            PacketWriter writer =
                netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_REGIST_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(cardTID);
            writer.Serialize(cardUID);

            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        public static Result OnRecv_A_AUCTION_REGIST_INFO(PacketRead reader, out AuctionRegistInfo registInfo)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_REGIST_INFO);
            WaitingUI.Active(false, null);

            // registInfo stays null unless the reply is OK, so callers need to check the Result
            // before using it.
            registInfo = null;
            Result result = new Result(reader);
            if (result.isOK == true)
            {
                registInfo = new AuctionRegistInfo();
                // The reply order is card template id, card unique id, then base, minimum, maximum
                // and average price as Int64.
                registInfo.cardTID = reader.ReadInt32();
                registInfo.cardUID = reader.ReadInt32();
                registInfo.basePrice = reader.ReadInt64();
                registInfo.minPrice = reader.ReadInt64();
                registInfo.maxPrice = reader.ReadInt64();
                registInfo.avgPrice = reader.ReadInt64();
            }

            return result;
        }
        /// <summary>
        /// Sends a new listing. timeTID and sellType are narrowed to one byte each, so only values
        /// 0 to 255 go out unchanged; the price stays Int64.
        /// </summary>
        public static Result OnSend_R_AUCTION_REGIST(int cardUID, long price, int timeTID, int sellType)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_REGIST) == false)
                return Result.Locked;
            WaitingUI.Active(true, null);

            PacketWriter writer =
                netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_REGIST, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(cardUID);
            writer.Serialize(price);
            writer.Serialize((byte)timeTID);
            writer.Serialize((byte)sellType);

            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        public static Result OnRecv_A_AUCTION_REGIST(PacketRead reader, out int cardTID)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_REGIST);
            WaitingUI.Active(false, null);

            // cardTID stays 0 when the reply fails or when the card is no longer in the roster.
            cardTID = 0;
            Result result = new Result(reader);
            if (result.isOK == true)
            {
                // The reply carries a trade number, the card's unique id, then two Int64 gold
                // values.
                long tradeNo = reader.ReadInt64();
                int cardUID = reader.ReadInt32();
                long goldCost = reader.ReadInt64();
                long goldRet = reader.ReadInt64();

                // The template id is taken from the roster before RemoveCard runs, so the caller
                // receives the id of the card that was just listed.
                PlayerBase player = myClubMgr.roster.FindCard(cardUID);
                if (player != null)
                    cardTID = player.cardTID;

                // The listed card leaves the inventory roster. Gold is then set to goldRet from
                // the reply, not adjusted here by goldCost.
                myClubMgr.roster.RemoveCard(cardUID, RosterType.Inven);
                userInfo.SetMoney(MoneyType.Gold, goldRet);
            }

            return result;
        }
        /// <summary>
        /// Cancels one of the user's own listings, identified by trade number.
        /// </summary>
        public static Result OnSend_R_AUCTION_REGIST_CANCEL(long tradeNo)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_REGIST_CANCEL) == false)
                return Result.Locked;
            WaitingUI.Active(true, null);

            PacketWriter writer =
                netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_REGIST_CANCEL, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(tradeNo);

            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        public static Result OnRecv_A_AUCTION_REGIST_CANCEL(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_REGIST_CANCEL);
            WaitingUI.Active(false, null);

            Result result = new Result(reader);
            if (result.isOK == true)
            {
                long tradeNo = reader.ReadInt64();
                int cardUID = reader.ReadInt32();

                // The listing's card goes back into the roster, under the number the reply gives it.
                AuctionGoods goods = myClubMgr.auctionMgr.regist.RemoveGoods(tradeNo);
                // Nothing is rebuilt when the trade number is not on the regist page or its
                // listing has no player data; in that case the card does not come back into the
                // inventory from this reply.
                PlayerBase player = (null == goods || null == goods.pBase) ? null : myClubMgr.roster.BuildToInven(cardUID, goods.pBase.cardTID);
                // MyClubInfoInit runs only on a card that BuildToInven actually returned.
                if (null != player)
                    player.MyClubInfoInit();
            }

            return result;
        }

        /// Bid
        public static Result OnSend_R_AUCTION_GOODS_INFO(long tradeNo)
        {
            // Requests the detail view for one listing, identified by trade number.
            if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_GOODS_INFO) == false)
                return Result.Locked;
            WaitingUI.Active(true, null);

            PacketWriter writer =
                netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_GOODS_INFO, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(tradeNo);

            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }

        public static Result OnRecv_A_AUCTION_GOODS_INFO(PacketRead reader, out AuctionGoodsInfo goodsInfo)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_GOODS_INFO);
            WaitingUI.Active(false, null);

            // goodsInfo is created before the Result check, so callers always get an object back.
            // When the reply fails, nothing is read into it.
            goodsInfo = new AuctionGoodsInfo();
            Result result = new Result(reader);
            if (result.isOK == true)
            {
                // Price statistics come first, then the listing itself. In this reply the special
                // type is an Int32 and is followed by a main-region byte and a condition id,
                // unlike the list replies.
                goodsInfo.minPrice = reader.ReadInt64();
                goodsInfo.maxPrice = reader.ReadInt64();
                goodsInfo.avgPrice = reader.ReadInt64();
                goodsInfo.tradeNo = reader.ReadInt64();

                goodsInfo.sellType = reader.ReadByte();
                int tradeUserKey = reader.ReadInt32();
                goodsInfo.startPrice = reader.ReadInt64();
                int cardTID = reader.ReadInt32();
                int cardUID = reader.ReadInt32();
                long remainTime = reader.ReadInt64();
                int playerNameTID = reader.ReadInt32();
                int specialTypeTID = reader.ReadInt32();
                byte mainRegion = reader.ReadByte();
                int conditionTID = reader.ReadInt32();
                // The player object is built from the name template id, not from the card template
                // id read above.
                goodsInfo.playerBase = PlayerFactory.BuildNewCard(playerNameTID);
                StatUnit trainingStat = StatUnit.Build();
                // The 21 training bytes map in order to PlayerDetailStat indices 0 to 20. They are
                // read even when BuildNewCard returned null, which keeps the reader in step.
                for (int i = 0; i < 21; ++i)
                {
                    byte ret = reader.ReadByte();
                    trainingStat.Add((PlayerDetailStat)i, (int)ret);
                }

                List<MyClub.Attribute> lstAttribute = new List<MyClub.Attribute>();
                // Three Int32 attributes follow, each wrapped together with its slot index 0, 1 or
                // 2.
                for (int i = 0; i < 3; ++i)
                {
                    int attribute = reader.ReadInt32();
                    lstAttribute.Add(new MyClub.Attribute(i, attribute));
                }

                // Without a player object the parsed stats are dropped, but the reads above have
                // already consumed them.
                if (goodsInfo.playerBase != null)
                {
                    // MyClubInfoInit runs first because the lines after it use myClubInfo.
                    goodsInfo.playerBase.MyClubInfoInit();
                    goodsInfo.playerBase.MyClubAddStat(PlayerStatus.Training, trainingStat);
                    goodsInfo.playerBase.myClubInfo.training.Build(specialTypeTID, mainRegion);

                    for (int i = 0; i < lstAttribute.Count; ++i)
                        goodsInfo.playerBase.myClubInfo.attribute.Build(lstAttribute[i]);
                    // The attribute stat is added once, after all three attributes are built, so
                    // it reflects the full set.
                    goodsInfo.playerBase.MyClubAddStat(PlayerStatus.Attribute, goodsInfo.playerBase.myClubInfo.attribute.GetStat());
                    // The condition is applied last, using the current day of week from
                    // Manage.Utility.
                    goodsInfo.playerBase.ApplyCondition(conditionTID, 0, Manage.Utility.dayOfWeek);
                }

                // Three trailing values close the reply. They are read after the player block and
                // stay local to this method.
                int deleteDate = reader.ReadInt32() + 5;
                int registDate = reader.ReadInt32();
                long bidTimeRemain = reader.ReadInt64();
            }

            return result;
        }

        /// <summary>
        /// Requests the user's current bids. The request has no body.
        /// </summary>
        public static Result OnSend_R_AUCTION_BID_LIST()
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_BID_LIST) == false)
                return Result.Locked;
            WaitingUI.Active(true, null);

            PacketWriter writer =
                netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_BID_LIST, PACKET_ENCRYPT_TYPE.pET_NONE);

            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        public static Result OnRecv_A_AUCTION_BID_LIST(PacketRead reader)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_BID_LIST);
            WaitingUI.Active(false, null);

            Result result = new Result(reader);
            if (result.isOK == true)
            {
                // The bid page is cleared first; then the bid counters are stored on recruit, as
                // in the other list replies.
                myClubMgr.auctionMgr.bid.ClearGoods();
                myClubMgr.auctionMgr.recruit.remainBicCount = reader.ReadByte();
                myClubMgr.auctionMgr.recruit.maxBidCount = reader.ReadByte();
                byte cnt = reader.ReadByte();
                for (int i = 0; i < cnt; ++i)
                {
                    MyClub.AuctionGoods goods = new MyClub.AuctionGoods();
                    goods.tradeNo = reader.ReadInt64();
                    goods.sellType = (SellType)reader.ReadByte();
                    goods.userKey_Regist = reader.ReadInt32();
                    goods.startPrice = reader.ReadInt64();
                    goods.bidCount = reader.ReadInt32();
                    // Same listing layout as the regist list, buyer key included. Here, though,
                    // the timer always comes from the reply.
                    goods.userKey_Buy = reader.ReadInt32();
                    goods.highPrice = reader.ReadInt64();
                    // Every listing in this reply is one the user bid on, so isRegistBid is set
                    // true without a lookup.
                    goods.isRegistBid = true;

                    int cardTID = reader.ReadInt32();
                    int cardUID = reader.ReadInt32();
                    byte specialTypeTID = reader.ReadByte();
                    int playerNameTID = reader.ReadInt32();
                    int[] arrTraining;
                    int[] arrAttribute;
                    int unityDate;
                    int remainTime;
                    OnRead_A_PLAYER_TRAINING_ATTRIBUTE(reader, out arrTraining, out arrAttribute, out unityDate, out remainTime);

                    goods.Build(cardTID, cardUID, specialTypeTID, playerNameTID, arrTraining, arrAttribute);
                    goods.ActiveTimer(remainTime, unityDate);

                    myClubMgr.auctionMgr.bid.AddGoods(goods);
                }
            }

            return result;
        }
        /// <summary>
        /// Places a bid: the trade number, then the price, both Int64.
        /// </summary>
        public static Result OnSend_R_AUCTION_BID(long TradeNo, long BidPrice)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_BID) == false)
                return Result.Locked;
            WaitingUI.Active(true, null);

            PacketWriter writer =
                netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_BID, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(TradeNo);
            writer.Serialize(BidPrice);

            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        public static Result OnRecv_A_AUCTION_BID(PacketRead reader, out int cardTID)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_BID);
            WaitingUI.Active(false, null);

            cardTID = 0;
            Result result = new Result(reader);
            if (result.isOK == true)
            {
                // The reply order is trade number, auction time, the two bid counters, the card
                // template id returned through cardTID, then the gold balance.
                long tradeNo = reader.ReadInt64();
                long auctionTime = reader.ReadInt64();
                myClubMgr.auctionMgr.recruit.remainBicCount = reader.ReadByte();
                myClubMgr.auctionMgr.recruit.maxBidCount = reader.ReadByte();
                cardTID = reader.ReadInt32();
                long gold = reader.ReadInt64();

                // Gold is overwritten with the value from the reply. The bid page itself is not
                // refreshed in this handler.
                userInfo.SetMoney(MoneyType.Gold, gold);
            }

            return result;
        }
        /// <summary>
        /// Buys a listing outright, sending trade number then price.
        /// </summary>
        public static Result OnSend_R_AUCTION_BUYOUT(long tradeNo, long price)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_BUYOUT) == false)
                return Result.Locked;
            WaitingUI.Active(true, null);

            PacketWriter writer =
                netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_BUYOUT, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(tradeNo);
            writer.Serialize(price);

            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        public static Result OnRecv_A_AUCTION_BUYOUT(PacketRead reader, out int cardTID)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_BUYOUT);
            WaitingUI.Active(false, null);

            cardTID = 0;
            Result result = new Result(reader);
            if (result.isOK == true)
            {
                // The three spent amounts are Int32 on the wire and widened to long; the three
                // balances that follow them are Int64.
                long tradeNo = reader.ReadInt64();
                cardTID = reader.ReadInt32();
                long cardUID = reader.ReadInt64();
                long useGold = reader.ReadInt32();
                long useCash = reader.ReadInt32();
                long useMileage = reader.ReadInt32();
                long net_gold = reader.ReadInt64();
                long net_cash = reader.ReadInt64();
                long net_mileage = reader.ReadInt64();

                // All three currencies are set from the balances in the reply, replacing the local
                // values instead of subtracting the spent amounts.
                userInfo.SetMoney(MoneyType.Gold, net_gold);
                userInfo.SetMoney(MoneyType.Cash, net_cash);
                userInfo.SetMoney(MoneyType.Mileage, net_mileage);
            }

            return result;
        }

        /// <summary>
        /// Seller-side claim for one trade, sent by trade number.
        /// </summary>
        public static Result OnSend_R_AUCTION_RECV_SELLER(long tradeNo)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_RECV_SELLER) == false)
                return Result.Locked;
            WaitingUI.Active(true, null);

            PacketWriter writer =
                netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_RECV_SELLER, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(tradeNo);

            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        public static Result OnRecv_A_AUCTION_RECV_SELLER(PacketRead reader, out AuctionGoodsRecv goodsRecv)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_RECV_SELLER);
            WaitingUI.Active(false, null);

            // goodsRecv is non-null on every path; its fields are filled only when the reply is
            // OK.
            goodsRecv = new AuctionGoodsRecv();
            Result result = new Result(reader);
            if (result.isOK == true)
            {
                // The amounts come in the order bid, commission, reward, then the card ids. The
                // stat and attribute blocks are consumed in the same shape as the goods info
                // reply: 21 bytes, then 3 Int32.
                goodsRecv.tradeNo = reader.ReadInt64();
                goodsRecv.bidPrice = reader.ReadInt64();
                goodsRecv.commissionPrice = reader.ReadInt64();
                goodsRecv.rewardPrice = reader.ReadInt64();
                goodsRecv.cardTID = reader.ReadInt32();
                int cardUID = reader.ReadInt32();
                byte specialTypeTID = reader.ReadByte();
                int playerNameTID = reader.ReadInt32();
                for (int i = 0; i < 21; ++i)
                {
                    byte ret = reader.ReadByte();
                }

                for (int i = 0; i < 3; ++i)
                {
                    int attribute = reader.ReadInt32();
                }
            }

            return result;
        }
        /// <summary>
        /// Bidder-side claim, with the same request body as the seller one.
        /// </summary>
        public static Result OnSend_R_AUCTION_RECV_BIDDER(long tradeNo)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_RECV_BIDDER) == false)
                return Result.Locked;
            WaitingUI.Active(true, null);

            PacketWriter writer =
                netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_RECV_BIDDER, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize(tradeNo);

            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        public static Result OnRecv_A_AUCTION_RECV_BIDDER(PacketRead reader, out AuctionGoodsRecv goodsRecv)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_RECV_BIDDER);
            WaitingUI.Active(false, null);

            goodsRecv = new AuctionGoodsRecv();
            Result result = new Result(reader);
            if (result.isOK == true)
            {
                goodsRecv.tradeNo = reader.ReadInt64();
                // isBuy is true only when the byte equals 1; 0 or any other value gives false.
                goodsRecv.isBuy = 1 == reader.ReadByte();
                // This reply has no commission or reward fields, unlike the seller reply.
                goodsRecv.bidPrice = reader.ReadInt64();
                goodsRecv.cardTID = reader.ReadInt32();
                int cardUID = reader.ReadInt32();
                byte specialTypeTID = reader.ReadByte();
                int playerNameTID = reader.ReadInt32();
                StatUnit unit = StatUnit.Build();
                for (int i = 0; i < 21; ++i)
                {
                    byte ret = reader.ReadByte();
                }

                for (int i = 0; i < 3; ++i)
                {
                    int attribute = reader.ReadInt32();
                }
            }

            return result;
        }

        /// <summary>
        /// Both send and receive use R_AUCTION_RECV_HOT_ISSUE_PLAYER for the lock and the packet.
        /// weekAgo goes out as a single byte.
        /// </summary>
        public static Result OnSend_R_AUCTION_HOT_ISSUE_PLAYER(byte weekAgo)
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_RECV_HOT_ISSUE_PLAYER) == false)
                return Result.Locked;
            WaitingUI.Active(true, null);

            PacketWriter writer =
                netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_RECV_HOT_ISSUE_PLAYER, PACKET_ENCRYPT_TYPE.pET_NONE);
            writer.Serialize((byte)weekAgo);

            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        public static Result OnRecv_A_AUCTION_HOT_ISSUE_PLAYER(PacketRead reader, 
            out AuctionHotIssueInfo auctionHotIssueInfo, out List<AuctionHotIssueItemInfo> lstHotIssueInfos)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_RECV_HOT_ISSUE_PLAYER);
            WaitingUI.Active(false, null);

            // Both outputs are non-null even when the reply fails; in that case the list is empty.
            auctionHotIssueInfo = new AuctionHotIssueInfo();
            lstHotIssueInfos = new List<AuctionHotIssueItemInfo>();
            Result result = new Result(reader);
            if (result.isOK == true)
            {
                // The header holds two Int32 dates and a one-byte week value, then a byte count,
                // so at most 255 items.
                auctionHotIssueInfo.startDate = reader.ReadInt32();
                auctionHotIssueInfo.nowDate = reader.ReadInt32();
                auctionHotIssueInfo.prevWeek = reader.ReadByte();

                byte cnt = reader.ReadByte();
                for (int i = 0; i < cnt; ++i)
                {
                    AuctionHotIssueItemInfo issueItem = new AuctionHotIssueItemInfo();
                    // Each item is a type byte, an Int32 card template id and an Int64 value,
                    // added in reply order.
                    issueItem.type = reader.ReadByte();
                    issueItem.cardTID = reader.ReadInt32();
                    issueItem.value = reader.ReadInt64();

                    lstHotIssueInfos.Add(issueItem);
                }
            }

            return result;
        }

        /// User
        public static Result OnSend_R_AUCTION_HISTORY_BUY()
        {
            // Buy history request, with no body.
            if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_HISTORY_BUY) == false)
                return Result.Locked;
            WaitingUI.Active(true, null);

            PacketWriter writer =
                netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_HISTORY_BUY, PACKET_ENCRYPT_TYPE.pET_NONE);
            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        public static Result OnRecv_A_AUCTION_HISTORY_BUY(PacketRead reader, out List<MyClub.AuctionHistory> lst)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_HISTORY_BUY);
            WaitingUI.Active(false, null);

            // The list comes back empty when the reply fails or when its count byte is zero.
            lst = new List<AuctionHistory>();
            Result result = new Result(reader);
            if (result.isOK == true)
            {
                byte cnt = reader.ReadByte();
                for (int i = 0; i < cnt; ++i)
                {
                    MyClub.AuctionHistory hist = new MyClub.AuctionHistory();
                    hist.sellType = (SellType)reader.ReadByte();
                    hist.cardTID = reader.ReadInt32();
                    hist.price = reader.ReadInt64();
                    hist.state = (AuctionHistory.State)reader.ReadByte();
                    // The date is an eight-byte double, which makes each record 22 bytes: 1 + 4 +
                    // 8 + 1 + 8.
                    hist.date = reader.ReadDouble();

                    lst.Add(hist);
                }
            }

            return result;
        }
        public static Result OnSend_R_AUCTION_HISTORY_REGIST()
        {
            if (Packet.Lock(PROTOCOL_TYPE.R_AUCTION_HISTORY_REGIST) == false)
                return Result.Locked;
            WaitingUI.Active(true, null);

            PacketWriter writer =
                netMgr.PacketEx(PROTOCOL_TYPE.R_AUCTION_HISTORY_REGIST, PACKET_ENCRYPT_TYPE.pET_NONE);
            return writer.SendPacketEx(false) ? Result.OK : Result.Failed;
        }
        /// <summary>
        /// Reads the same 22-byte record layout as the buy history into its own list.
        /// </summary>
        public static Result OnRecv_A_AUCTION_HISTORY_REGIST(PacketRead reader, out List<MyClub.AuctionHistory> lst)
        {
            Packet.Unlock(PROTOCOL_TYPE.R_AUCTION_HISTORY_REGIST);
            WaitingUI.Active(false, null);

            lst = new List<AuctionHistory>();
            Result result = new Result(reader);
            if (result.isOK == true)
            {
                byte cnt = reader.ReadByte();
                for (int i = 0; i < cnt; ++i)
                {
                    MyClub.AuctionHistory hist = new MyClub.AuctionHistory();
                    hist.sellType = (SellType)reader.ReadByte();
                    hist.cardTID = reader.ReadInt32();
                    hist.price = reader.ReadInt64();
                    byte state = reader.ReadByte();
                    hist.state = (AuctionHistory.State)state;
                    hist.date = reader.ReadDouble();

                    lst.Add(hist);
                }
            }

            return result;
        }
    }
}
