/*
 * Plain data record for one MVP entry in the championship custom ranking: an account's ID, level
 * and name, plus its win, draw and loss counts.
 */
using EventMode.Championship.EndResult;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace EventMode.Championship.EndResult
{
	/// <summary>
	/// 선수권 커스텀랭킹 - MVP아이템 정보
	/// </summary>
	public class MVPItemInfo
	{
		public int accountID;
		public int accountLevel;
		public string accountName;
		public int winCount;
		public int drawCount;
		public int loseCount;
	}
}
