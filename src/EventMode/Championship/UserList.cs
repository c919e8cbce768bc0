using System.Collections.Generic;

namespace EventMode.Championship
{
	/// <summary>
	/// 챔피언십 유저 리스트
	/// </summary>
	public class UserList
	{
		private List<User> users = new List<User>();

		public int Count { get { return users.Count; } }

		/// <summary>
		/// Null for an index outside the list.
		/// </summary>
		public User Get(int index)
		{
			return (0 <= index && index < users.Count) ? users[index] : null;
		}
	}
}
