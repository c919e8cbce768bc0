/// <summary>
/// The app's loaded data (tables, strings) and the per-frame services built on it. Made after the
/// patch step and ticked every frame by g_AppManager.
/// </summary>
public static class AppData
{
	public static bool isValid { get; private set; }

	public static void Initialize()
	{
		AppTables.Initialize();
		AppString.Initialize();

		Singleton<RefreshUI>.Inst.Initialize();
		Singleton<ReserveProcessingTimer>.Inst.Initialize();
		Singleton<GameNotiIconUIManager>.Inst.Initialize();
		Singleton<AppPop>.Inst.Initialize();

		isValid = true;
	}

	public static void Destroy()
	{
		isValid = false;

		Singleton<GameNotiIconUIManager>.Inst.Destroy();
		Singleton<ReserveProcessingTimer>.Inst.Destroy();
		Singleton<RefreshUI>.Inst.Destroy();

		AppString.Destroy();
		AppTables.Destroy();
	}

	public static void Update()
	{
		if (isValid)
			Singleton<ReserveProcessingTimer>.Inst.OnUpdate();
	}
}
