/*
 * Holds one player's batting slot, pitching slot and positions within a lineup, filled from a
 * PlayerBase. An index of -1 and PlayerPosition.Max mean the slot is unassigned. Clone and CopyTo
 * duplicate an entry, Equals compares slots, and the static swap helpers exchange slot data
 * between two entries in place.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

namespace Match
{
    public class LineupData
    {

        public int cardTID;
        public int batter_idx = -1;
        public PlayerPosition batter_pos = PlayerPosition.Max;

        public int pitcher_idx = -1;
        public PlayerPosition pitcher_pos = PlayerPosition.Max;

        /// <summary>
        /// Without a PlayerBase the entry keeps the unassigned defaults and cardTID 0.
        /// </summary>
        public LineupData(PlayerBase playerBase = null)
        {
            if (playerBase == null) return;

            cardTID = playerBase.cardTID;

            batter_idx = playerBase.batterIndex;
            batter_pos = playerBase.batterPosition;

            pitcher_idx = playerBase.pitcherIndex;
            pitcher_pos = playerBase.pitcherPosition;
        }


        public LineupData Clone()
        {
            LineupData data = new LineupData();
            data.cardTID = cardTID;

            data.batter_idx = batter_idx;
            data.batter_pos = batter_pos;

            data.pitcher_idx = pitcher_idx;
            data.pitcher_pos = pitcher_pos;

            return data;
        }

        /// <summary>
        /// Overwrites every field of an existing instance, so dstData must not be null.
        /// </summary>
        public void CopyTo(ref LineupData dstData)
        {
            dstData.cardTID = cardTID;

            dstData.batter_idx = batter_idx;
            dstData.batter_pos = batter_pos;

            dstData.pitcher_idx = pitcher_idx;
            dstData.pitcher_pos = pitcher_pos;
        }


        /// <summary>
        /// Ignores cardTID, so two different cards holding the same slots compare equal. A
        /// non-LineupData argument throws on the cast instead of returning false.
        /// </summary>
        public override bool Equals(object obj)
        {
            LineupData data = (LineupData)obj;
            if (data == null) return false;

            if (this.batter_idx != data.batter_idx) return false;
            if (this.batter_pos != data.batter_pos) return false;

            if (this.pitcher_idx != data.pitcher_idx) return false;
            if (this.pitcher_pos != data.pitcher_pos) return false;

            return true;
        }

        public void Clear()
        {
            cardTID = 0;

            batter_idx = -1;
            batter_pos = PlayerPosition.Max;

            pitcher_idx = -1;
            pitcher_pos = PlayerPosition.Max;
        }

        /// <summary>
        /// A batter index of 9 or more, or a pitcher index of 5 or more, counts as a substitute.
        /// For example, batter_idx 8 with pitcher_idx 4 gives false, and so does an unassigned -1.
        /// </summary>
        public bool IsSubPosition()
        {
            if (batter_idx > 8) return true;
            if (pitcher_idx > 4) return true;

            return false;
        }

        public bool IsPitcherPosition()
        {
            return PlayerDefinePositionIdTBL.IsBatter((int)pitcher_pos) == false;
        }

        #region Swapper

        public static void Swap<T>(ref T lhs, ref T rhs)
        {
            T temp = lhs;
            lhs = rhs;
            rhs = temp;
        }

        /// <summary>
        /// cardTID stays put, so each card takes over the other's batting and pitching slots.
        /// </summary>
        public static void SwapPlayer(LineupData src, LineupData dst)
        {
            if (src == null || dst == null) return;

            Swap<int>(ref src.batter_idx, ref dst.batter_idx);
            Swap<PlayerPosition>(ref src.batter_pos, ref dst.batter_pos);

            Swap<int>(ref src.pitcher_idx, ref dst.pitcher_idx);
            Swap<PlayerPosition>(ref src.pitcher_pos, ref dst.pitcher_pos);
        }

        /// <summary>
        /// Unlike SwapPlayer, pitcher_pos stays with its entry and there is no null check.
        /// </summary>
        public static void SwapPitcher(LineupData src, LineupData dst)
        {
            Swap<int>(ref src.batter_idx, ref dst.batter_idx);
            Swap<PlayerPosition>(ref src.batter_pos, ref dst.batter_pos);

            Swap<int>(ref src.pitcher_idx, ref dst.pitcher_idx);
        }

        /// <summary>
        /// Only the fielding position moves; both indices stay where they were.
        /// </summary>
        public static void SwapDefensePosition(LineupData src, LineupData dst)
        {
            if (src == null || dst == null) return;

            Swap<PlayerPosition>(ref src.batter_pos, ref dst.batter_pos);
        }
        #endregion
    }

}
