/*
 * Holds quick match statistics per team, in a total scope and a user-only scope, and picks the
 * leading team for a statistic kind. Each Statistic.Data entry carries one team's win, draw and
 * lose counts plus pitcher and batter records. Statistic finds entries by their own index field,
 * by list position or by team TID, and scans its list for the most-picked team, the best win rate
 * or the best record. A scan returns team TID 0 when no entry qualifies. GetStatisticsTypeInt and
 * GetStatisticsTypeFloat map a StatisticType value to one of these scans, and IsFloat tells which
 * of the two a type uses.
 */
using System;

using UnitEnum;
using Manage;

namespace QuickMatch
{
	public class StatisticInfo
	{
		public Statistic total;
		public Statistic my;
		public StatisticInfo()
		{
		}

		public void Clear()
		{
			total = null;
			my = null;
		}

		public Statistic.Data GetData( bool isTotal, int index )
		{
			// total and my start as null and Clear sets them back to null, so the chosen one must
			// be assigned before this is called.
			return isTotal ? total.Get( index ) : my.Get( index );
		}
	}

	public class Statistic
	{
		public class Data
		{
			public int index;
			public int teamTID;
			public int win;
			public int draw;
			public int lose;
			public PitcherRecord pitcherRec;
			public BatterRecord batterRec;

			public Data()
			{
				pitcherRec = new PitcherRecord();
				batterRec = new BatterRecord();
			}
			public int gameCount
			{
				get { return win + lose + draw; }
			}

			public float winRate
			{
				get 
				{
					// A percentage. Zero wins return 0 without dividing, which also covers
					// gameCount 0. For example, 3 wins, 1 draw and 2 losses give 3 / 6 * 100 = 50.
					return ( 0 >= win ? 0 : ( ( float )win / ( float )gameCount ) * 100f );
				}
			}
		}

		private System.Collections.Generic.List< Data > statistics = null;

		public Statistic( int capacity = 0 )
		{
			statistics = new System.Collections.Generic.List<Data>( capacity );
		}

		public int Count
		{
			get { return ( null == statistics ? 0 : statistics.Count ); }
		}

		public Data this[ int index]
		{
			get { return GetAt( index ); }
		}

		public void Add( Data data )
		{
			statistics.Add( data );
		}

		public Data Get( int index )
		{
			// Matches on the entry's index field, not on its list position as GetAt does.
			foreach ( var value in statistics )
			{
				if ( value.index == index )
				{
					return value;
				}
			}
			return null;
		}

		public Data GetAt( int index )
		{
			// Only the upper bound is checked.
			return ( index >= statistics.Count ? null : statistics[ index ] );
		}

		public Data Find( int teamTID )
		{
			foreach ( var value in statistics )
			{
				if ( value.teamTID == teamTID )
				{
					return value;
				}
			}
			return null;
		}

		public Data Remove( int teamTID )
		{
			Data data = null;
			// Returns the last entry it removed, or null when no entry has the team TID.
			for ( int i = 0; i < statistics.Count; ++i )
			{
				if ( statistics[ i ].teamTID == teamTID )
				{
					data = statistics[ i ];
					statistics.RemoveAt( i );
				}
			}
			return data;
		}

		public Data RemoveAt( int index )
		{
			// The returned entry is found by its index field while the removal is by list
			// position, so they are the same entry only when the entry sits at the position equal
			// to its index.
			Data data = Get( index );
			statistics.RemoveAt( index );
			return data;
		}

		public void Clear()
		{
			statistics.Clear();
		}

		public int GetMostTeam()
		{
			int value = 0;
			return GetMostTeam( out value );
		}

		// 가장 많이 선택된 팀을 반환
		public int GetMostTeam( out int mostCount )
		{
			int teamTID = 0;
			mostCount = 0;
			foreach ( var value in statistics )
			{
				if ( value.gameCount <= 0 )
				{
					continue;
				}

				// The strict comparison keeps the first team with the highest count. For example,
				// counts 5, 8, 8 return the second team with mostCount 8.
				if ( mostCount < value.gameCount )
				{
					mostCount = value.gameCount;
					teamTID = value.teamTID;
				}
			}
			return teamTID;
		}

		public int GetBestWinRateTeam()
		{
			float winRate = 0f;
			return GetBestWinRateTeam( out winRate );
		}

		// 승률이 가장 높은 팀을 반환
		public int GetBestWinRateTeam( out float winRate )
		{
			int teamTID = 0;
			winRate = 0f;
			foreach ( var value in statistics )
			{
				// Teams whose win rate is 0 are skipped, and on a tie the first team is kept.
				if ( value.winRate <= 0 )
				{
					continue;
				}

				if ( winRate < value.winRate )
				{
					winRate = value.winRate;
					teamTID = value.teamTID;
				}
			}
			return teamTID;
		}

		public int GetBestRecordTeam( PlayerRecord recType )
		{
			float rec = 0f;
			return GetBestRecordTeam( recType, out rec );
		}

		// 해당 기록이 가장 좋은 팀을 반환
		public int GetBestRecordTeam( PlayerRecord recType, out float rec )
		{
			int teamTID = 0;
			rec = 0f;
			foreach ( var value in statistics )
			{
				float recValue = Manage.Record.Utility.GetRecordValue( recType, ( Manage.Record.Utility.IsBatterRecord( recType ) ) ? ( IRecord )( value.batterRec ) : ( IRecord )( value.pitcherRec ) );
				// For ERA lower is better and only positive values count, with rec at 0 meaning
				// none found yet. For example, ERAs 3.5, 0 and 2.1 pick the team with 2.1.
				if ( recType == UnitEnum.PlayerRecord.P_ERA )
				{
					if ( 0f < recValue )
					{
						if ( rec <= 0f || recValue < rec )
						{
							rec = recValue;
							teamTID = value.teamTID;
						}
					}

					continue;
				}

				// Every other record counts higher as better and skips values of 0 or less.
				if ( 0f < recValue && rec < recValue )
				{
					rec = recValue;
					teamTID = value.teamTID;
				}
			}
			return teamTID;
		}

		public void GetStatisticsTypeInt( int index, out int value, out int team )
		{
			value = 0;
			team = 0;
			float floatValue = 0;
			switch ( ( StatisticType ) ( index ) )
			{
				case StatisticType.Most_Pick:
				{
					// Most_Pick returns its game count directly. The other cases truncate the
					// float record through the cast below, and an unhandled type yields value 0
					// and team 0.
					team = GetMostTeam( out value );
					return;
				}
				case StatisticType.Most_Hit:
				{
					team = GetBestRecordTeam( PlayerRecord.B_HIT, out floatValue );
					break;
				}
				case StatisticType.Most_Homerun:
				{
					team = GetBestRecordTeam( PlayerRecord.B_Homerun, out floatValue );
					break;
				}
				case StatisticType.Most_K:
				{
					team = GetBestRecordTeam( PlayerRecord.P_PStrikeOut, out floatValue );
					break;
				}
			}
			value = ( int )( floatValue );
		}

		public void GetStatisticsTypeFloat( int index, out float value, out int team )
		{
			value = 0;
			team = 0;
			// Win rate and ERA come back unrounded, and any other type leaves both outputs at 0.
			switch ( ( StatisticType ) ( index ) )
			{
				case StatisticType.Most_Win_Rate:
				{
					team = GetBestWinRateTeam( out value );
					break;
				}
				case StatisticType.Least_ERA:
				{
					team = GetBestRecordTeam( PlayerRecord.P_ERA, out value );
					break;
				}
			}
		}

		public bool IsFloat( int index )
		{
			// Any type outside these four reports true, including values that neither Get method
			// handles.
			switch ( ( StatisticType ) ( index ) )
			{
				case StatisticType.Most_Pick:
				case StatisticType.Most_Hit:
				case StatisticType.Most_Homerun:
				case StatisticType.Most_K:
				{
					return false;
				}
			}
			return true;
		}
	}
}
