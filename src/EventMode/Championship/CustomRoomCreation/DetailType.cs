/*
 * Lists the custom room creation detail kinds; Max, value 6, equals the count of kinds before it.
 */
using UnityEngine;
using UnityEngine.UI;


namespace EventMode.Championship.CustomRoomCreation
{
	#region CUSTOM_GOTO_CREATION
	public enum DetailType
	{
		PlayerType,
		Inning,
		Entry,
		Cost,
		StartTime,
		Interval,
		Max
	}
	#endregion
}
