using UnityEngine;

/// <summary>
/// Values shared by every mode.
/// </summary>
public class GameGlobal : Singleton<GameGlobal>
{
	/// <summary>
	/// Top of the scale every stat bar is drawn on.
	/// </summary>
	public int maxStatusLimit = 150;

	/// <summary>
	/// Match camera limits: position angle, pitcher-view height, ball-follow speed and the view
	/// angle ranges of the batting and fielding sides.
	/// </summary>
	public float limitAngleX;
	public float moveCameraY;
	public float fovSpeedMin;
	public float fovSpeedMax;
	public float fovAttackMin;
	public float fovAttackMax;
	public float fovDefenseMin;
	public float fovDefenseMax;

	/// <summary>
	/// The device's ID, which keys the account at login.
	/// </summary>
	public static string GetDeviceID()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}
}
