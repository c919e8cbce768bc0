/*
 * Shows a configurable set of statistic rows, each pairing a record type with a value Text and a
 * name Text; the row list is serialized, so it can be set up in the editor or built with Add.
 * Apply looks at the record's recordType, casts to the matching record class and writes every
 * row's value and name, while ApplyNames writes names only. SetType, SetActive and Remove edit
 * rows by index or by type, and RemoveAll empties the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Manage.Record;

namespace Unit
{
	[Serializable]
	public class UnitRecordUI : UIBase
	{
		[SerializeField, HideInInspector]
		private Int32 mCreateCount = 0;
		[SerializeField, HideInInspector]
		private List<UnitS.Record> mRecords = new List<UnitS.Record>();


		public List<UnitS.Record> records { get { return mRecords; } }

		public void Apply( IRecord recordData )
		{
			// Only the variable matching recordType gets a value; a null record or an unlisted
			// type leaves all four null.
			BatterRecord batterData = null;
			if( recordData != null && recordData.recordType == RecordType.Batter )
			{
				batterData = recordData as BatterRecord;
			}
			PitcherRecord pitcherData = null;
			if( recordData != null && recordData.recordType == RecordType.Pitcher )
			{
				pitcherData = recordData as PitcherRecord;
			}
			TotalRecord totalData = null;
			if( recordData != null && recordData.recordType == RecordType.Total )
			{
				totalData = recordData as TotalRecord;
			}
			RealRecord realData = null;
			if( recordData != null && recordData.recordType == RecordType.Real )
			{
				realData = recordData as RealRecord;
			}

			foreach( UnitS.Record r in mRecords )
			{
				string recordValue = null;
				if( batterData != null )
				{
					recordValue = Manage.Record.Utility.GetRecordValueString( r.recordType, batterData );
				}
				if( pitcherData != null )
				{
					recordValue = Manage.Record.Utility.GetRecordValueString( r.recordType, pitcherData );
				}
				if( totalData != null )
				{
					recordValue = Manage.Record.Utility.GetRecordValueString( r.recordType, totalData );
				}
				if( realData != null )
				{
					recordValue = Manage.Record.Utility.GetRecordValueString( r.recordType, realData );
				}

				// Null or empty values, including every row when no record matched, are shown as
				// "-".
				if( string.IsNullOrEmpty( recordValue ) )
				{
					recordValue = "-";
				}
				UIUtil.SetText( r.txtRecord, recordValue );
				// Names are rewritten on every Apply, so a row changed with SetType gets its new
				// label here.
				UIUtil.SetText( r.txtName, Manage.Record.Utility.GetRecordName( r.recordType ) );
			}
		}

		public void ApplyNames()
		{
			foreach( UnitS.Record r in mRecords )
			{
				UIUtil.SetText( r.txtName, Manage.Record.Utility.GetRecordName( r.recordType ) );
			}
		}

		public void Add( UnitEnum.PlayerRecord type, Text txtValue, Text txtName )
		{
			// Rows without a value Text are not added; a missing name Text is still stored.
			if( txtValue == null )
			{
				return;
			}

			UnitS.Record recordUI = new UnitS.Record();
			recordUI.recordType = type;
			recordUI.txtName = txtName;
			recordUI.txtRecord = txtValue;

			mRecords.Add( recordUI );
		}

		public void SetType( UnitEnum.PlayerRecord type, Int32 index )
		{
			// Indexes at or past the end are ignored.
			if( mRecords.Count <= index )
			{
				return;
			}

			mRecords[index].recordType = type;
		}

		public void SetActive( Int32 index, Boolean bActive )
		{
			if( mRecords.Count <= index )
			{
				return;
			}

			UIUtil.SetActive( mRecords[index].txtName, bActive );
			UIUtil.SetActive( mRecords[index].txtRecord, bActive );
		}

		public void Remove( UnitEnum.PlayerRecord type )
		{
			// Only the first row with the given type is removed; later duplicates stay.
			for( Int32 i = 0; i < mRecords.Count; ++i )
			{
				if( mRecords[i].recordType == type )
				{
					mRecords.RemoveAt( i );
					break;
				}
			}
		}

		public void RemoveAll()
		{
			if( mRecords != null )
			{
				mRecords.Clear();
			}
		}
	}
}
