/*
 * Loads the MyClubTeamSkill table from the TBL path into a list of team skill rows, and looks rows
 * up by TID or by attribute and level. Initialize must run before the static GetData lookups,
 * which read the singleton's list; Destroy empties that list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 팀스킬
/// </summary>
public class MyClubTeamSkillTBL : Singleton<MyClubTeamSkillTBL>, ITable
{
	List<MyClubTeamSkillData> lst;

	public MyClubTeamSkillTBL()
	{
		lst = new List<MyClubTeamSkillData>();
	}

	// 초기화
	public bool Initialize()
	{
		return LoadData("TBL", "MyClubTeamSkill");
	}

	// 해제:데이타 리스트 삭제
	public void Destroy()
	{
		lst.Clear();
	}

	// 지정경로에서 데이타 가져옴 
	bool LoadData( string path, string file )
	{
		TableReader reader = new TableReader();

		// Returns false with the list unchanged when the file can't be opened.
		if( !reader.Open( path, file, false ) ) return false;

		string[] args;
		while( reader.ReadLine( out args ) )
		{
			MyClubTeamSkillData data = new MyClubTeamSkillData();

			// Columns are read in a fixed order, with idx advancing one per field, so moving a
			// column in the file shifts every later field.
			int idx = 0;
			data.tID = int.Parse( args[idx++] );
			data.attribute = int.Parse( args[idx++] );
			data.attributeStringID = int.Parse( args[idx++] );
			data.statStringID = int.Parse( args[idx++] );
			data.statEff = int.Parse( args[idx++] );
			data.level = int.Parse( args[idx++] );
			data.needPoint = int.Parse( args[idx++] );
			data.needUserLevel = int.Parse( args[idx++] );

			// Each target takes two columns, nameID then targetTID, so a row needs 8 + 2 ×
			// targets.Length + 2 columns.
			for( int i = 0; i < data.targets.Length; ++ i )
			{
				data.targets[i].nameID = int.Parse(args[idx++]);
				data.targets[i].targetTID = int.Parse(args[idx++]);
			}

			data.addStatTID = int.Parse( args[idx++] );
			data.rescIcon = args[idx++];

			lst.Add( data );
		}

		reader.Close();

		return true;
	}

	/// <summary>
	/// 지정한 TID 가 있는지 검사
	/// </summary>
	/// <param name="TID">The TID.</param>
	public static MyClubTeamSkillData GetData( int TID )
	{
		// Linear scan that returns the first row whose tID matches, or null when none does; the
		// attribute and level lookup below works the same way.
		for( int i = 0; i < Inst.lst.Count; ++ i )
		{
			MyClubTeamSkillData data = Inst.lst[i];
			if( data.tID == TID )
				return data;
		}

		return null;
	}

	/// <summary>
	/// 지정한 attribute, level 검색
	/// </summary>
	/// <param name="attribute">속성</param>
	/// <param name="level">레벨</param>
	public static MyClubTeamSkillData GetData(int attribute, int level)
	{
		for (int i = 0; i < Inst.lst.Count; ++i)
		{
			MyClubTeamSkillData data = Inst.lst[i];
			if (data.attribute == attribute &&
				data.level == level)
				return data;
		}

		return null;
	}
}
