/*
 * Declares a single named flag, INIT_PLAYERTYPE_ONLY_MYCLUB, with value 1.
 */
using UnityEngine;


namespace EventMode.Championship.RoomCreationDetail
{
	public enum DetailFlag
	{
		INIT_PLAYERTYPE_ONLY_MYCLUB = 1,
	}
}
