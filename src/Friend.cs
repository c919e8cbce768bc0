/// <summary>
/// A friend in the friend list: gifts sent and received today, the reward state, and the
/// championship room he is in (0 none).
/// </summary>
public class Friend : FriendBase
{
	public short sendGiftCount { get; private set; }
	public short recvGiftCount { get; private set; }
	public byte sendGiftState { get; private set; }
	public byte recvGiftState { get; private set; }
	public byte recvRewardState { get; private set; }
	public bool isPlayRewardEffect { get; private set; }
	public int champIndex { get; private set; }

	/// <summary>
	/// True when a gift can be sent, and when a reward can be taken; set by CalcState.
	/// </summary>
	public bool isSendGift { get; private set; }
	public bool isRecvReward { get; private set; }

	public void SetGiftInfo(short sendGiftCount, short recvGiftCount)
	{
		this.sendGiftCount = sendGiftCount;
		this.recvGiftCount = recvGiftCount;
	}

	public void SetSendGiftState(byte state) { sendGiftState = state; }
	public void SetRecvGiftState(byte state) { recvGiftState = state; }
	public void SetRecvRewardState(byte state) { recvRewardState = state; }
	public void SetPlayRewardEffect(bool play) { isPlayRewardEffect = play; }
	public void SetChampIndex(int champIndex) { this.champIndex = champIndex; }

	/// <summary>
	/// The reward wait is counted per friend: a new timer for this friend's account.
	/// </summary>
	public void SetInviteTimer(int accountID)
	{
		if (accountID == this.accountID)
			expireTimer = new ExpireTimer();
	}

	public void CalcState()
	{
		isSendGift = (0 == sendGiftState);
		isRecvReward = (1 == recvRewardState);
	}
}
