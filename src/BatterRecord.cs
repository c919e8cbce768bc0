/*
 * Holds one batter's counting stats as an int array indexed by the Type enum, together with
 * identity (unique code, card TID, team TID) and lineup placement bytes. Game code feeds counts in
 * through AddRecord, SetRecord or the indexer. SetGamePlay marks the batter as playing, and Reset
 * clears counts and placement between uses while keeping identity and position. Rate stats such as
 * AVG, OBP, SLG and OPS are computed on every read by passing the raw counts to RecordCalc. Add
 * merges another record's counts into this one, CopyTo and Clone duplicate it, and the static
 * Compare methods serve as sort comparisons for stat rankings and batting order.
 */
using UnityEngine;
using System;

public class BatterRecord : IRecord
{
    /// <summary>
    /// Each member's value is its slot in the record array; RecordMax (15) is the number of tracked
    /// stats and Max is an alias of it, so a new stat must go before RecordMax to keep indices and
    /// loop bounds in step.
    /// </summary>
    public enum Type
    {
        Game        = 0,
        Bat            = 1,
        SacrificeHit    = 2,
        Hit1        = 3,
        Hit2        = 4,
        Hit3        = 5,
        Homerun        = 6,
        RBI            = 7,
        Runs        = 8,
        StrikeOut    = 9,
        Balls        = 10,
        BallD        = 11,
        StealTry    = 12,
        StealSuccess= 13,
        BError        = 14,
        RecordMax,
        Max = RecordMax
    }

    /// <summary>
    /// Allocates 18 slots, more than the 15 Type values; the indexer, Add and CopyTo only touch
    /// slots 0 to 14.
    /// </summary>
    public BatterRecord()
    {
        uniqueID = 0;
        cardTID = 0;
        teamTID = 0;
        position = 0;
        lineup = 0;
        order = 0;
        record = new int[18];
    }

    /// <summary>
    /// Sets identity while position, lineup and order start at 0, so a new record reads as not
    /// playing until SetGamePlay gives it a positive order.
    /// </summary>
    public BatterRecord(int _uID, int _TID, int _teamTID)
    {
        uniqueID = _uID;
        cardTID = _TID;
        teamTID = _teamTID;
        position = 0;
        lineup = 0;
        order = 0;
        record = new int[18];
    }

#region Interface
    public int uniqueID { get; private set; }    // 고유 코드
    public int cardTID { get; private set; }        // TID
    public int teamTID { get; private set; }

    public RecordType recordType { get { return RecordType.Batter; } }

    /// <summary>
    /// Raw counts indexed by (int)Type; the array reference is never replaced after construction,
    /// so Reset and CopyTo write into it in place.
    /// </summary>
    public int[] record { get; private set; }

    public byte position { get; private set; }
    public byte lineup { get; private set; }
    public byte order { get; private set; }

    /// <summary>
    /// A batter counts as in the game only when order is positive; 0 is the unassigned value set by
    /// the constructors and Reset.
    /// </summary>
    public bool isGamePlay { get { return 0 < order ? true : false; } }
    /// <summary>
    /// Zeroes every slot, all 18, and clears lineup and order, but keeps uniqueID, cardTID, teamTID
    /// and position so the same record can be reused for another game.
    /// </summary>
    public void Reset()
    {
        for ( int i = 0; i < record.Length; ++i )
        {
            record[i] = 0;
        }

        lineup = 0;
        order = 0;
    }
#endregion

#region Record 기록
    /// <summary>
    /// Only positive values are added; zero or negative values change nothing but still reach LOG.
    /// Add relies on this, so merging a slot that holds zero leaves this record's slot as it was.
    /// </summary>
    public void AddRecord(Type type, int value = 1)
    {
        if (0 < value)
        {
            record[(int)type] += value;
        }

        LOG("[B.RECORD] P.{0} >> {1} = {2}, add({3})", cardTID, type.ToString(), record[(int)type], value);
    }

    /// <summary>
    /// Overwrites the slot only with a positive value, so SetRecord cannot bring a count back to
    /// zero; Reset or the indexer setter does that.
    /// </summary>
    public void SetRecord(Type type, int value)
    {
        if ( 0 < value  )
        {
            record[(int)type] = value;
        }
    }

    public int GetRecord(Type type)
    {
        return record[(int)type];
    }
    /// <summary>
    /// Translates the external PlayerRecord enum to a Type index by hand, so the numbers here must
    /// match the Type enum. B_AVG is derived rather than stored and is returned as AVG times 100
    /// truncated, e.g. AVG 0.3125 gives 31. Any value not listed leaves _type at 0 and yields the
    /// Game count.
    /// </summary>
    public int GetRecord( UnitEnum.PlayerRecord playerRecord )
    {
        int _type = 0;
        switch( playerRecord )
        {
            case UnitEnum.PlayerRecord.B_Game:          _type = 0;  break;
            case UnitEnum.PlayerRecord.B_Bat:           _type = 1;  break;
            case UnitEnum.PlayerRecord.B_SacrificeHit:  _type = 2;  break;
            case UnitEnum.PlayerRecord.B_Hit1:          _type = 3;  break;
            case UnitEnum.PlayerRecord.B_Hit2:          _type = 4;  break;
            case UnitEnum.PlayerRecord.B_Hit3:          _type = 5;  break;
            case UnitEnum.PlayerRecord.B_Homerun:       _type = 6;  break;
            case UnitEnum.PlayerRecord.B_RBI:           _type = 7;  break;
            case UnitEnum.PlayerRecord.B_Runs:          _type = 8;  break;
            case UnitEnum.PlayerRecord.B_StrikeOut:     _type = 9;  break;
            case UnitEnum.PlayerRecord.B_Balls:         _type = 10; break;
            case UnitEnum.PlayerRecord.B_BallD:         _type = 11; break;
            case UnitEnum.PlayerRecord.B_StealTry:      _type = 12; break;
            case UnitEnum.PlayerRecord.B_StealSuccess:  _type = 13; break;
            case UnitEnum.PlayerRecord.B_Error:         _type = 14; break;
            case UnitEnum.PlayerRecord.B_AVG:           return (int) (AVG * 100.0f);
        }
        return record[_type];
    }

    /// <summary>
    /// Bounds-checked raw access: reads outside 0 to 14 return 0 and writes there are ignored.
    /// Unlike SetRecord, the setter accepts zero and negative values.
    /// </summary>
    public int this[int index]
    {
        get
        {
            return (index < 0 || (int)Type.RecordMax <= index) ? 0 : record[index];
        }
        set
        {
            if (index < 0 || (int)Type.RecordMax <= index) return;
            record[index] = value;
        }
    }
 #endregion

    /// <summary>
    /// These derived values are recomputed from the array on every read with nothing cached, so
    /// they always reflect the current counts.
    /// </summary>
    public int AB { get { return RecordCalc.AB(GetRecord(Type.Bat), GetRecord(Type.SacrificeHit), GetRecord(Type.Balls), GetRecord(Type.BallD)); } }
    public int HIT { get { return RecordCalc.HIT(GetRecord(Type.Hit1), GetRecord(Type.Hit2), GetRecord(Type.Hit3), GetRecord(Type.Homerun)); } }
    public int BSD { get { return RecordCalc.BSD(GetRecord(Type.Balls), GetRecord(Type.BallD)); } }
    /// <summary>
    /// AVG, OBP, SLG and OPS build on HIT and AB above, so one comparison by OPS reads the array
    /// many times over.
    /// </summary>
    public float AVG { get { return RecordCalc.AVG(HIT, AB); } }
    public float OBP { get { return RecordCalc.OBP(HIT, AB, GetRecord(Type.Balls), GetRecord(Type.BallD), GetRecord(Type.SacrificeHit)); } }
    public float SLG { get { return RecordCalc.SLG(HIT, AB, GetRecord(Type.Hit2), GetRecord(Type.Hit3), GetRecord(Type.Homerun)); } }
    public float OPS { get { return RecordCalc.OPS(OBP, SLG); } }

    public void SetTeamTID(int _teamTID)
    {
        teamTID = _teamTID;
    }

    /// <summary>
    /// Stored as a byte, so values outside 0 to 255 keep only their low 8 bits, e.g. 256 becomes 0.
    /// </summary>
    public void SetBaseInfo( int _position )
    {
        position = (byte) _position;
    }

    #region Sorting 관련
    /// <summary>
    /// Both values are cast to byte the same way; a positive order makes isGamePlay true, and
    /// CompareByLineupNo sorts by lineup, then order.
    /// </summary>
    public void SetGamePlay(int _lineup, int _order)
    {
        lineup = (byte) _lineup;
        order = (byte) _order;

        LOG("[B.RECORD] P.{0} >> GamePlay : lineup.{1} order.{2}", cardTID, _lineup, _order);
    }
    #endregion

    #region copy
    /// <summary>
    /// Sums each of the 15 counts from objRecord into this one through AddRecord, which skips
    /// non-positive values; identity and placement fields are not touched.
    /// </summary>
    public void Add(BatterRecord objRecord)
    {
        for ( int i = 0; i < (int)BatterRecord.Type.RecordMax; ++i )
        {
            AddRecord((Type)i, objRecord[i] );
        }
    }

    /// <summary>
    /// Private setters are writable here because the target is the same class. Copies identity,
    /// placement and the 15 counts into the target's existing array, which must have at least 15
    /// slots.
    /// </summary>
    public void CopyTo(BatterRecord objRecord)
    {
        objRecord.uniqueID = this.uniqueID;
        objRecord.cardTID = this.cardTID;
        objRecord.teamTID = this.teamTID;
        objRecord.position = this.position;
        objRecord.lineup = this.lineup;
        objRecord.order = this.order;
        for ( int i = 0; i < (int)BatterRecord.Type.RecordMax; ++i )
        {
            objRecord.record[i] = this.record[i];
        }
    }

    /// <summary>
    /// The zero IDs passed to the constructor are overwritten by CopyTo, giving a separate array
    /// holding the same values.
    /// </summary>
    public BatterRecord Clone()
    {
        BatterRecord objRecord = new BatterRecord(0, 0, 0);
        CopyTo(objRecord);
        return objRecord;
    }
    #endregion

    /// <summary>
    /// Logging hook with an empty body; calls to it do nothing beyond evaluating their arguments.
    /// </summary>
    protected void LOG(string format, params object[] args)
    {
    }

    #region 정렬 Compare 관련

    /// <summary>
    /// Sorts ascending by teamTID, grouping records by team with the lowest team code first. These
    /// static methods match the Comparison&lt;BatterRecord&gt; shape, e.g.
    /// List.Sort(BatterRecord.CompareByTeam).
    /// </summary>
    public static int CompareByTeam( BatterRecord left, BatterRecord right )
    {
        if( left.teamTID > right.teamTID)
            return 1;
        if( left.teamTID < right.teamTID)
            return -1;
        return 0;
    }

    /// <summary>
    /// Stat comparisons return 1 when left is smaller, so sorting puts the highest value first;
    /// e.g. left Game 3 against right Game 5 returns 1 and right comes first.
    /// </summary>
    public static int CompareByGame(BatterRecord left, BatterRecord right)
    {
        if (left.GetRecord(BatterRecord.Type.Game) < right.GetRecord(BatterRecord.Type.Game))
            return 1;
        if (left.GetRecord(BatterRecord.Type.Game) > right.GetRecord(BatterRecord.Type.Game))
            return -1;
        return 0;
    }

    public static int CompareByBat(BatterRecord left, BatterRecord right)
    {
        if (left.GetRecord(BatterRecord.Type.Bat) < right.GetRecord(BatterRecord.Type.Bat))
            return 1;
        if (left.GetRecord(BatterRecord.Type.Bat) > right.GetRecord(BatterRecord.Type.Bat))
            return -1;
        return 0;
    }

    public static int CompareBySacrificeHit(BatterRecord left, BatterRecord right)
    {
        if (left.GetRecord(BatterRecord.Type.SacrificeHit) < right.GetRecord(BatterRecord.Type.SacrificeHit))
            return 1;
        if (left.GetRecord(BatterRecord.Type.SacrificeHit) > right.GetRecord(BatterRecord.Type.SacrificeHit))
            return -1;
        return 0;
    }

    public static int CompareByHit1(BatterRecord left, BatterRecord right)
    {
        if (left.GetRecord(BatterRecord.Type.Hit1) < right.GetRecord(BatterRecord.Type.Hit1))
            return 1;
        if (left.GetRecord(BatterRecord.Type.Hit1) > right.GetRecord(BatterRecord.Type.Hit1))
            return -1;
        return 0;
    }
    
    public static int CompareByHit2(BatterRecord left, BatterRecord right)
    {
        if (left.GetRecord(BatterRecord.Type.Hit2) < right.GetRecord(BatterRecord.Type.Hit2))
            return 1;
        if (left.GetRecord(BatterRecord.Type.Hit2) > right.GetRecord(BatterRecord.Type.Hit2))
            return -1;
        return 0;
    }

    public static int CompareByHit3(BatterRecord left, BatterRecord right)
    {
        if (left.GetRecord(BatterRecord.Type.Hit3) < right.GetRecord(BatterRecord.Type.Hit3))
            return 1;
        if (left.GetRecord(BatterRecord.Type.Hit3) > right.GetRecord(BatterRecord.Type.Hit3))
            return -1;
        return 0;
    }

    /// <summary>
    /// Ties on home runs fall through to CompareBySLG, which in turn breaks its own ties by AB.
    /// </summary>
    public static int CompareByHomerun(BatterRecord left, BatterRecord right)
    {
        if (left.GetRecord(BatterRecord.Type.Homerun) < right.GetRecord(BatterRecord.Type.Homerun))
            return 1;
        if (left.GetRecord(BatterRecord.Type.Homerun) > right.GetRecord(BatterRecord.Type.Homerun))
            return -1;

        return CompareBySLG(left, right);
    }

    /// <summary>
    /// Equal RBI counts are broken by AB ascending, so the batter who reached the same total in
    /// fewer at-bats ranks higher; Runs, Balls, BallD, HIT and the rate comparisons use the same
    /// tie-break.
    /// </summary>
    public static int CompareByRBI(BatterRecord left, BatterRecord right)
    {
        if (left.GetRecord(BatterRecord.Type.RBI) < right.GetRecord(BatterRecord.Type.RBI))
            return 1;
        if (left.GetRecord(BatterRecord.Type.RBI) > right.GetRecord(BatterRecord.Type.RBI))
            return -1;
        if (left.AB > right.AB)
            return 1;
        if (left.AB < right.AB)
            return -1;
        return 0;
    }

    public static int CompareByRuns(BatterRecord left, BatterRecord right)
    {
        if (left.GetRecord(BatterRecord.Type.Runs) < right.GetRecord(BatterRecord.Type.Runs))
            return 1;
        if (left.GetRecord(BatterRecord.Type.Runs) > right.GetRecord(BatterRecord.Type.Runs))
            return -1;
        if (left.AB > right.AB)
            return 1;
        if (left.AB < right.AB)
            return -1;
        return 0;
    }

    /// <summary>
    /// Strikeouts, like Game, Bat, hits by type and steal attempts, have no tie-break, so equal
    /// values return 0 and their relative order is left to the sort.
    /// </summary>
    public static int CompareByStrikeOut(BatterRecord left, BatterRecord right)
    {
        if (left.GetRecord(BatterRecord.Type.StrikeOut) < right.GetRecord(BatterRecord.Type.StrikeOut))
            return 1;
        if (left.GetRecord(BatterRecord.Type.StrikeOut) > right.GetRecord(BatterRecord.Type.StrikeOut))
            return -1;
        return 0;
    }

    public static int CompareByBalls(BatterRecord left, BatterRecord right)
    {
        if (left.GetRecord(BatterRecord.Type.Balls) < right.GetRecord(BatterRecord.Type.Balls))
            return 1;
        if (left.GetRecord(BatterRecord.Type.Balls) > right.GetRecord(BatterRecord.Type.Balls))
            return -1;
        if (left.AB > right.AB)
            return 1;
        if (left.AB < right.AB)
            return -1;
        return 0;
    }

    public static int CompareByBallD(BatterRecord left, BatterRecord right)
    {
        if (left.GetRecord(BatterRecord.Type.BallD) < right.GetRecord(BatterRecord.Type.BallD))
            return 1;
        if (left.GetRecord(BatterRecord.Type.BallD) > right.GetRecord(BatterRecord.Type.BallD))
            return -1;
        if (left.AB > right.AB)
            return 1;
        if (left.AB < right.AB)
            return -1;
        return 0;
    }

    public static int CompareByStealTry(BatterRecord left, BatterRecord right)
    {
        if (left.GetRecord(BatterRecord.Type.StealTry) < right.GetRecord(BatterRecord.Type.StealTry))
            return 1;
        if (left.GetRecord(BatterRecord.Type.StealTry) > right.GetRecord(BatterRecord.Type.StealTry))
            return -1;
        return 0;
    }

    /// <summary>
    /// Ties in successful steals are broken by fewer attempts first, e.g. 5 of 6 ranks above 5 of
    /// 8.
    /// </summary>
    public static int CompareByStealSuccess(BatterRecord left, BatterRecord right)
    {
        if (left.GetRecord(BatterRecord.Type.StealSuccess) < right.GetRecord(BatterRecord.Type.StealSuccess))
            return 1;
        if (left.GetRecord(BatterRecord.Type.StealSuccess) > right.GetRecord(BatterRecord.Type.StealSuccess))
            return -1;
        if (left.GetRecord(BatterRecord.Type.StealTry) > right.GetRecord(BatterRecord.Type.StealTry))
            return 1;
        if (left.GetRecord(BatterRecord.Type.StealTry) < right.GetRecord(BatterRecord.Type.StealTry))
            return -1;
        return 0;
    }

    /// <summary>
    /// Here AB is the primary key and sorts descending, the reverse of its role as a tie-break
    /// elsewhere.
    /// </summary>
    public static int CompareByAB(BatterRecord left, BatterRecord right)
    {
        if (left.AB < right.AB)
            return 1;
        if (left.AB > right.AB)
            return -1;
        return 0;
    }

    public static int CompareByHIT(BatterRecord left, BatterRecord right)
    {
        if (left.HIT < right.HIT)
            return 1;
        if (left.HIT > right.HIT)
            return -1;

        if (left.AB > right.AB)
            return 1;
        if (left.AB < right.AB)
            return -1;
        return 0;
    }

    /// <summary>
    /// Compares the float AVG directly with &lt; and &gt;, so only exactly equal values reach the
    /// AB tie-break.
    /// </summary>
    public static int CompareByAVG(BatterRecord left, BatterRecord right)
    {
        if (left.AVG < right.AVG)
            return 1;
        if (left.AVG > right.AVG)
            return -1;
        if (left.AB > right.AB)
            return 1;
        if (left.AB < right.AB)
            return -1;
        return 0;
    }

    public static int CompareByOBP(BatterRecord left, BatterRecord right)
    {
        if (left.OBP < right.OBP)
            return 1;
        if (left.OBP > right.OBP)
            return -1;
        if (left.AB > right.AB)
            return 1;
        if (left.AB < right.AB)
            return -1;
        return 0;
    }

    public static int CompareBySLG(BatterRecord left, BatterRecord right)
    {
        if (left.SLG < right.SLG)
            return 1;
        if (left.SLG > right.SLG)
            return -1;
        if (left.AB > right.AB)
            return 1;
        if (left.AB < right.AB)
            return -1;
        return 0;
    }

    public static int CompareByOPS(BatterRecord left, BatterRecord right)
    {
        if (left.OPS < right.OPS)
            return 1;
        if (left.OPS > right.OPS)
            return -1;
        if (left.AB > right.AB)
            return 1;
        if (left.AB < right.AB)
            return -1;
        return 0;
    }

    /// <summary>
    /// Ascending by lineup, then by order within a lineup, producing batting order from the lowest
    /// numbers first; records with order 0 sort ahead of numbered ones in the same lineup.
    /// </summary>
    public static int CompareByLineupNo(BatterRecord left, BatterRecord right)
    {
        if ( left.lineup > right.lineup )
            return 1;
        if ( left.lineup < right.lineup )
            return -1;
        if (left.order > right.order)
            return 1;
        if (left.order < right.order)
            return -1;

        return 0;
    }
    #endregion
}
