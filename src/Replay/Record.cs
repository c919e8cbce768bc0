/*
 * Holds replay clip data. Each Clip bundles one play's common, batter, pitcher, defender, runner
 * and situation records, and every part has Reset and Set so a clip can be cleared or filled from
 * another. Defender keeps a list of throws, Runner keeps four runner slots indexed by base, and
 * BaseRun describes one movement with a delay, a start position and bases.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Replay
{
	public class Clip
	{
		public int	order;
		public ClipType	type;

		public Replay.Record.Common		common;
		public Replay.Record.Batter		batter;
		public Replay.Record.Pitcher	pitcher;
		public Defender					defender;
		public Runner					runner;
		public Replay.Record.Situation	situation;

		public Clip()
		{
			common		= new Replay.Record.Common();
			batter		= new Replay.Record.Batter();
			pitcher		= new Replay.Record.Pitcher();
			defender	= new Defender();
			runner		= new Runner();
			situation	= new Replay.Record.Situation();
		}

		public void Reset()
		{
			// The constructor does not call Reset, so a new clip has order 0 until Reset sets it
			// to -1.
			order		= -1;
			type		= ClipType.None;
			common.Reset();
			batter.Reset();
			pitcher.Reset();
			defender.Reset();
			runner.Reset();
			situation.Reset();
		}
	
		public void Set( Clip data )
		{
			order		= data.order;
			type		= data.type;
			common.Set( data.common );
			batter.Set( data.batter );
			pitcher.Set( data.pitcher );
			defender.Set( data.defender );
			runner.Set( data.runner );
			situation.Set( data.situation );
		}
	}

	public class Defender
	{
		public System.Collections.Generic.List< ThrowData > throwList;

		public Defender()
		{
			throwList = new List<ThrowData>();
		}

		public void Reset()
		{
			throwList.Clear();
		}

		public void Set( Defender data )
		{
			// throwList is a public field and may have been set to null, so it is recreated before
			// each throw is copied into a new ThrowData.
			if ( null == throwList )
			{
				throwList = new List<ThrowData>();
			}

			throwList.Clear();
			foreach ( ThrowData value in data.throwList )
			{
				ThrowData result = new ThrowData();
				result.Set( value );
				throwList.Add( result );
			}
		}
	}

	public class Runner
	{
		public Runner()
		{
			// Four slots, one per value of onBase, which Add uses as the index.
			runnerList = new RunnerData[ 4 ];
			for ( int i = 0; i < runnerList.Length; ++i )
			{
				runnerList[ i ] = new RunnerData();

			}
			Reset();
		}

		public RunnerData[] runnerList { get; private set; }

		public void Reset()
		{
			for ( int i = 0; i < runnerList.Length; ++i )
			{
				runnerList[ i ].Reset();
			}
		}

		public void Set( Runner data )
		{
			for ( int i = 0; i < runnerList.Length; ++i )
			{
				// Invalid source runners are not copied; slots here that the source left empty
				// are reset.
				if ( false == data.runnerList[ i ].isValid )
				{
					runnerList[ i ].Reset();
					continue;
				}
				
				runnerList[ i ].Set( data.runnerList[ i ] );
			}
		}

		public void Add( RunnerData data, bool isForce = true )
		{
			// Writes the slot at data.onBase when that slot is empty or isForce is true. Since
			// isForce defaults to true, a plain call overwrites the slot.
			if ( false == runnerList[ data.onBase ].isValid || true == isForce )
			{
				runnerList[ data.onBase ].Set( data );
			}
		}

		public void Add( int onBase, BaseRun data, bool isForce = true )
		{
			// Appends the move to the runner slot at onBase without checking whether that runner
			// is valid.
			runnerList[ onBase ].baserunList.Add( data );
		}

		public void Insert( int onBase, float delay )
		{
			// Marks the first runner whose onBase equals the given base as stealing. The slot's
			// position in the array is not used.
			foreach ( RunnerData data in runnerList )
			{
				if ( data.onBase == onBase )
				{
					data.IsSteal = true;
					data.stealDelay = delay;
					break;
				}
			}
		}
	}

	public class BaseRun
	{
		public float		delay;
		public Vector3		startPos;
		public int			targetBase;
		public int			pathStartBase;

		public BaseRun()
		{
		}

		public void Reset()
		{
			delay			= 0f;
			startPos		= Vector3.zero;
			// Reset sets the bases to -1, but the constructor does not call it, so a new BaseRun
			// starts with 0 for both bases.
			targetBase		= -1;
			pathStartBase	= -1;
		}
		
		public void Set( BaseRun data )
		{
			delay			= data.delay;
			startPos		= data.startPos;
			targetBase		= data.targetBase;
			pathStartBase	= data.pathStartBase;
		}
	}
}
