/*
 * Registers each table group with the TableManager singleton and then initializes the manager.
 * Initialize does nothing and returns false while the manager already reports valid, so a reload
 * has to call Destroy first.
 */
using UnityEngine;
using DG.Tweening;

public static class AppTables
{
	public static bool isValid { get { return Singleton<TableManager>.Inst.isValid; } }

	public static bool Initialize()
	{
		if (isValid)
            return false;
		
		TableRegister.OnMatchTBLs();  
        TableRegister.OnContentsMatchTBLs();
		TableRegister.OnGameModeCommonTBLs();
		TableRegister.OnCommonTBLs();  
		TableRegister.OnAccountTBLs();
        TableRegister.OnQuickMatchTBLs();
        TableRegister.OnMyClubTBLs();
        TableRegister.OnLeagueTBLs();
        TableRegister.OnMissionTBLs();
        TableRegister.OnChampionshipTBLs();
        TableRegister.OnChallengeTBLs();
        TableRegister.OnTutorialTBLs();
        TableRegister.OnTodayModeTBLS();

		// This runs only after every group above has been registered.
		Singleton<TableManager>.Inst.Initialize();
		return true;
	} 

	public static void Destroy()
	{
		Singleton<TableManager>.Inst.Destroy();
	}
}
