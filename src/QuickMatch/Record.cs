/*
 * Stores the user's quick match records. Win, lose and draw counts and match history are kept in
 * three Record slots, alongside one pitcher and one batter record per mode and a top-player table
 * keyed by record type. Mode values cast to int index these arrays, so only modes 0 to 2 fit.
 */
using System.Collections.Generic;
using UnitEnum;

namespace QuickMatch
{
	public class RecordData
	{
		public int awayTeamTID;
		public int homeTeamTID;
		public int year;
		public int month;
		public int day;
		public int awayScore;
		public int homeScore;
		public int state;
		public int winPitcherTID;
		public int losePitcherTID;

		public string name;
		public bool isHome;

		public RecordData()
		{
			awayTeamTID		= 0;
			homeTeamTID		= 0;
			isHome			= false;
			year			= 9999;
			month			= 9;
			day				= 9;
			awayScore		= 0;
			homeScore		= 0;
			state			= 0;
			winPitcherTID	= 0;
			losePitcherTID	= 0;
			name			= string.Empty;
		}
	}

	public class TopPlayerData
	{
		public int cardTID;
		public float recordValue;

		public TopPlayerData( int TID, float value )
		{
			cardTID = TID;
			recordValue = value;
		}
	}

	public class RecordInfo
	{
		public Dictionary< PlayerRecord, List< TopPlayerData > > topPlayer;
		public Record[] record;
		public PitcherRecord[] pitcherRecord;
		public BatterRecord[] batterRecord;
		public int recCount;

		public RecordInfo()
		{
			topPlayer = new Dictionary<PlayerRecord, List<TopPlayerData>>();

			// The pitcher and batter slots start as null, unlike record, and ClearPlayerRecord
			// skips null slots.
			pitcherRecord = new PitcherRecord[ 3 ];
			batterRecord = new BatterRecord[ 3 ];

			record = new Record[ 3 ];
			for ( int i = 0; i < record.Length; ++i )
			{
				record[ i ] = new Record();
			}

			recCount = 0;
		}

		public bool isRecCountMax
		{
			// True only when recCount is exactly 3, and nothing shown here increases recCount.
			get { return 3 == recCount; }
		}

		public void ClearRecCount()
		{
			recCount = 0;
		}

		public void SetMatchRecord( Mode type, int win, int lose, int draw )
		{
			record[ ( int )( type ) ].win = win;
			record[ ( int )( type ) ].lose = lose;
			record[ ( int )( type ) ].draw = draw;
		}

		public void ClearMatchHistory()
		{
			// Empties every mode's history but keeps its win, lose and draw counts.
			foreach ( Record rec in record )
			{
				rec.lstHistory.Clear();
			}
		}

		public void AddMatchHistory( Mode type, RecordData recdata )
		{
			record[ ( int )( type ) ].lstHistory.Add( recdata );
		}

		public void ClearPlayerRecord()
		{
			if ( null != pitcherRecord )
			{
				foreach ( PitcherRecord value in pitcherRecord )
				{
					if ( null != value )
					{
						value.Reset();
					}
				}
			}

			if ( null != batterRecord )
			{
				foreach ( BatterRecord value in batterRecord )
				{
					if ( null != value )
					{
						value.Reset();
					}
				}
			}
		}

		public void AddPlayerPitcherRecord( int mode, int cardTID, int[] values )
		{
			// A new record replaces the mode's slot on each call. Values beyond record.record's
			// length are dropped, and if values is shorter, the remaining entries keep the
			// constructor's values.
			PitcherRecord record = new PitcherRecord( 0, cardTID, 0 );
			for ( int i = 0; i < values.Length; ++i )
			{
				if ( record.record.Length <= i )
				{
					break;
				}

				record[ i ] = values[ i ];
			}
			pitcherRecord[ mode ] = record;
		}

		public void AddPlayerBatterRecord( int mode, int cardTID, int[] values )
		{
			// Copies values the same way as the pitcher version and replaces the mode's batter
			// slot.
			BatterRecord record = new BatterRecord( 0, cardTID, 0 );
			for ( int i = 0; i < values.Length; ++i )
			{
				if ( record.record.Length <= i )
				{
					break;
				}

				record[ i ] = values[ i ];
			}
			batterRecord[ mode ] = record;
		}
	}
}
