/*
 * Turns bases and match roles into field positions and run-direction values, with home plate at
 * the origin. The BaseType overload casts to DEFENSE_ACTION_BASE, and runner start positions reuse
 * the base positions.
 */
using UnityEngine;

/// <summary>
/// Field geometry: home plate at the origin, first base along +x, second along +z, on a 90 foot
/// (27.43 m) diamond.
/// </summary>
public static class MatchUtility
{
	const float baseDistance = 27.43f;

	public static Vector3 GetBasePos(DEFENSE_ACTION_BASE targetBase)
	{
		// 0.7071 is one over the square root of two, so the bases lie on 45 degree lines: first
		// base sits at 27.43 × 0.7071 ≈ 19.40 on x and z, and second at 27.43 × 1.4142 ≈ 38.79 on
		// z.
		float half = baseDistance * 0.7071f;
		switch (targetBase)
		{
			case DEFENSE_ACTION_BASE.Base1: return new Vector3(half, 0f, half);
			case DEFENSE_ACTION_BASE.Base2: return new Vector3(0f, 0f, baseDistance * 1.4142f);
			case DEFENSE_ACTION_BASE.Base3: return new Vector3(-half, 0f, half);
			default:						return Vector3.zero;
		}
	}

	public static Vector3 GetBasePos(Match.BaseType targetBase)
	{
		// The cast keeps the numeric value, so both enums must number bases alike.
		return GetBasePos((DEFENSE_ACTION_BASE)targetBase);
	}

	/// <summary>
	/// Where a role stands when play starts; the batter's box is on his hitting side.
	/// </summary>
	public static Vector3 GetDefaultPosition(E_PLAYER_POSITION role, bool isLeft)
	{
		switch (role)
		{
			// A left-handed batter stands 0.9 to +x, any other batter 0.9 to -x.
			case E_PLAYER_POSITION.ePP_BATTER:		return new Vector3(isLeft ? 0.9f : -0.9f, 0f, 0f);
			case E_PLAYER_POSITION.ePP_RUNNER_1B:	return GetBasePos(DEFENSE_ACTION_BASE.Base1);
			case E_PLAYER_POSITION.ePP_RUNNER_2B:	return GetBasePos(DEFENSE_ACTION_BASE.Base2);
			case E_PLAYER_POSITION.ePP_RUNNER_3B:	return GetBasePos(DEFENSE_ACTION_BASE.Base3);
			default:								return Vector3.zero;
		}
	}

	public static runDirection GetOnBaseDirection(Match.BaseType onBase)
	{
		switch (onBase)
		{
			case Match.BaseType.Base_1: return runDirection.OnBase1B;
			case Match.BaseType.Base_2: return runDirection.OnBase2B;
			case Match.BaseType.Base_3: return runDirection.OnBase3B;
			case Match.BaseType.Base_H: return runDirection.OnBaseH;
			// Any other value maps to the batter's box.
			default:					return runDirection.OnBatterBox;
		}
	}

	public static runDirection GetRunDirection(Match.BaseType targetBase)
	{
		switch (targetBase)
		{
			case Match.BaseType.Base_1: return runDirection.RunTo1B;
			case Match.BaseType.Base_2: return runDirection.RunTo2B;
			case Match.BaseType.Base_3: return runDirection.RunTo3B;
			// Home and every other target map to running home.
			default:					return runDirection.RunToH;
		}
	}
}
