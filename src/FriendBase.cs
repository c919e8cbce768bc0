using UnityEngine;

public class FriendBase
{
	/// <summary>
	/// 친구 접속 상태.
	/// </summary>
	public enum ConnectState
	{
		/// <summary>
		/// The order of these members lines up with the 0, 1, 2 values of loginState.
		/// </summary>
		Disconnect,			// 접속하지 않음.
		Connect,			// 접속함.
		GamePlaying,		// 게임중임.
	}

	/// <summary>
	/// 관리 체크용 객체.
	/// </summary>
	public ExpireTimer expireTimer = new ExpireTimer();

	/// <summary>
	/// 계정 정보.
	/// </summary>
	protected User.Account accountInfo = new User.Account();

	/// <summary>
	/// 계정 ID.
	/// </summary>
	public int accountID { get { return accountInfo == null ? 0 : accountInfo.accountID; } }
	/// <summary>
	/// 계정 닉네임.
	/// </summary>
	public string accountName { get { return accountInfo == null ? null : accountInfo.accountName; } }
	/// <summary>
	/// 계정 감독 TID. 친구 리스트 정보에서는 0 입니다.
	/// </summary>
	public int accountGroupTID { get { return 0; } }
	/// <summary>
	/// 계정 레벨.
	/// </summary>
	public int accountLevel { get { return accountInfo == null ? 0 : accountInfo.accountLevel; } }

	/// <summary>
	/// 계정 구분.
	/// </summary>
	public int division { get; protected set; }
	/// <summary>
	/// 계정 앰블럼 TID.
	/// </summary>
	public int emblemTID { get; protected set; }

	/// <summary>
	/// 마지막 로그아웃 후 경과 시간 (초).
	/// </summary>
	public int logoutSec { get; protected set; }
	/// <summary>
	/// 로그인 상태. (0:OFFLINE / 1:Online / 2:Gaming)
	/// </summary>
	public int loginState { get; protected set; }

	/// <summary>
	/// 남은 갱신 타이머 설정함.
	/// </summary>
	public int remainTime { set { expireTimer.Active(value); } }

	/// <summary>
	/// 정보 입력.
	/// </summary>
	/// <param name="userID"></param>
	/// <param name="division"></param>
	/// <param name="name"></param>
	/// <param name="exp"></param>
	/// <param name="emblemTID"></param>
	public void SetAccountBase(int userID, int division, string name, long exp, int emblemTID)
	{
		// Stores experience only; accountLevel is taken from the account object.
		accountInfo.accountID = userID;
		accountInfo.accountName = name;
		accountInfo.accountExp = exp;

		this.division = division;
		this.emblemTID = emblemTID;
	}

	/// <summary>
	/// 친구 정보 입력.
	/// </summary>
	/// <param name="loginState"></param>
	/// <param name="logoutSec"></param>
	public void SetFriendData(int loginState, int logoutSec)
	{
		this.loginState = loginState;
		this.logoutSec = logoutSec;
	}

	/// <summary>
	/// 다른 객체에서 복사. 얕은복사임.
	/// </summary>
	/// <param name="friendBase"></param>
	public void CopyTo(FriendBase friendBase)
	{
		// Copies from the argument into this object; a null argument or a null account on either
		// side throws.
		this.accountInfo.accountID = friendBase.accountInfo.accountID;
		this.accountInfo.accountName = friendBase.accountInfo.accountName;
		this.accountInfo.accountExp = friendBase.accountInfo.accountExp;

		this.division = friendBase.division;
		this.emblemTID = friendBase.emblemTID;
		this.logoutSec = friendBase.logoutSec;
		this.loginState = friendBase.loginState;
	}

	/// <summary>
	/// 계정 로그인 상태 순서.
	/// </summary>
	protected static int CompareLogin(FriendBase lf, FriendBase rf)
	{
		// Higher login state comes first, and among equal states the shorter time since logout
		// comes first. For example, state 2 sorts before 1, and 60 s sorts before 3600 s.
		if (lf.loginState > rf.loginState)
			return -1;
		else if (lf.loginState < rf.loginState)
			return 1;

		if (lf.logoutSec < rf.logoutSec)
			return -1;
		else if (lf.logoutSec > rf.logoutSec)
			return 1;

		return 0;
	}

	protected static int CompareGameIndex(FriendBase lf, FriendBase rf)
	{
		// Orders by account ID, ascending.
		if (lf.accountID < rf.accountID)
			return -1;
		else if (lf.accountID > rf.accountID)
			return 1;

		return 0;
	}
}
