using Lorrotix.DB;

/// <summary>
/// The client's local database: opened once at login, with the game record table made if the file
/// is new.
/// </summary>
public class ClientDBManager : Singleton<ClientDBManager>
{
	public const string DB_NAME = "KBO3_LocaL_DataBase";

	public bool isLoaded { get; private set; }

	public void Load()
	{
		if (isLoaded)
			return;

		DataBaseManager.Inst.Initialize();
		DataBaseManager.Inst.AddDataBase(DB_NAME);
		DataBaseManager.Inst.RegistReadCallback(Singleton<GlobalDataBase>.Inst.OnReadDataBase);

		Singleton<GlobalDataBase>.Inst.OnExec_CREATE_GAMERECORD();

		isLoaded = true;
	}
}
