using System.Collections.Generic;

/// <summary>
/// The signed-in account: filled by the login reply and the account load that follows it,
/// then kept up to date by every reply that changes money, exp, emblems or skins.
/// </summary>
public class UserInfo : Singleton<UserInfo>
{
	private GameMoney money = new GameMoney();

	public User.Account account { get; private set; }
	public User.MasteryManager masteryMgr { get; private set; }
	public List<EmblemBase> emblemMgr { get; private set; }
	public List<SkinBase> skinMgr { get; private set; }

	public int accountID { get { return account.accountID; } set { account.accountID = value; } }
	public string accountName { get { return account.accountName; } set { account.accountName = value; } }
	public int accountGroupTID { get { return account.accountGroupTID; } }
	public int emblemTID;
	public int accountSkinTID;
	/// <summary>
	/// True when this login made the account; the main menu clears it once it has greeted the player.
	/// </summary>
	public bool isCreate;

	public UserInfo()
	{
		account = new User.Account();
		masteryMgr = new User.MasteryManager();
		emblemMgr = new List<EmblemBase>();
		skinMgr = new List<SkinBase>();
	}

	public long GetMoney(MoneyType type)
	{
		return money.GetValue(type);
	}

	public void SetMoney(MoneyType type, long value)
	{
		money.SetValue(type, value);
	}
}
