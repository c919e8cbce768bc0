/*
 * Holds one match's replay, made of the match info, one record per team and an ordered list of
 * clips, and copies them in from another ReplayData or piece by piece through Set calls.
 */
using System.Collections.Generic;

namespace DataCenter
{
	public class ReplayData
	{
		public ReplayData()
		{
			matchInfo	= new Replay.MatchInfo();
			// Two team slots are used, and SetTeam indexes them by the FieldType's integer value,
			// so only field values 0 and 1 fit.
			team		= new Replay.Team[ 2 ];
			clips		= new List<Replay.Clip>();

			for ( int i = 0; i < 2; ++i )
			{
				team[ i ] = new Replay.Team();
			}
		}

		public Replay.MatchInfo matchInfo { get; private set; }
		public Replay.Team[] 	team { get; private set; }
		public List< Replay.Clip > clips { get; private set; }

		public void Reset()
		{
			matchInfo.Reset();
			team[ 1 ].Reset();
			team[ 0 ].Reset();
			clips.Clear();
		}

		public void Set( ReplayData data )
		{
			// 기록에 대해 메모리를 할당 후에 값을 복사
			matchInfo.Set( data.matchInfo );
			team[ 1 ].Set( data.team[ 1 ] );
			team[ 0 ].Set( data.team[ 0 ] );

			// 리플레이 동작
			clips.Clear();
			foreach ( Replay.Clip value in data.clips )
			{
				// A new Clip is filled through Set instead of adding the source object, so this
				// list never shares Clip instances with the source.
				Replay.Clip clip = new Replay.Clip();
				clip.Set( value );
				clips.Add( clip );
			}
		}

		public void SetMatchInfo( Replay.MatchInfo data )
		{
			matchInfo.Set( data );
		}

		public void SetTeam( FieldType type, Replay.Team teamInfo )
		{
			team[ ( int )( type ) ].Set( teamInfo );
		}

		public void AddClip( Replay.Clip clip )
		{
			Replay.Clip data = new Replay.Clip();
			data.Set( clip );
			clips.Add( data );
		}
	}
}
