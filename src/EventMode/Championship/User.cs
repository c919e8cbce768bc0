/*
 * Holds one championship entrant: account details, seed, the round reached, and viewer and ready
 * flags, plus a check for whether this entry is the local account.
 */
namespace EventMode.Championship
{
	/// <summary>
	/// 챔피언십 참가 유저
	/// </summary>
	public class User
	{
		public int accountID			{ get; set; }
		public int accountDivision		{ get; set; }
		public string accountName		{ get; set; }
		public int accountLV			{ get; set; }
		public int emblemTID			{ get; set; }
		public int seedNo				{ get; set; }
		public int roundNo				{ get; set; }
		public bool isViewer			{ get; set; }
		public bool isReady				{ get; set; }

		/// <summary>
		/// Compared on every read against the accountID held by the UserInfo singleton, so it
		/// follows any change to that value.
		/// </summary>
		public bool isUser				{ get { return Singleton<UserInfo>.Inst.accountID == accountID; } }
	}
}
