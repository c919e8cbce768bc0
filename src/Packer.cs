using UnityEngine;

/// <summary>
/// Packer.
/// </summary>
public static class Packer
{
	/// <summary>
	/// To the float.
	/// </summary>
	/// <returns>The float.</returns>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	/// <param name="z">The z coordinate.</param>
	/// <param name="w">The w component.</param>
	public static float ToFloat(float x, float y, float z, float w)
	{
		// Clamping to 0..1 keeps each field within its bits so no value carries into the next one.
		x = (x < 0) ? 0 : (1 < x) ? 1 : x;
		y = (y < 0) ? 0 : (1 < y) ? 1 : y;
		z = (z < 0) ? 0 : (1 < z) ? 1 : z;
		w = (w < 0) ? 0 : (1 < w) ? 1 : w;
		// Four 6-bit fields (0..63) in 24 bits. The maximum 63·(2^18+2^12+2^6+1) = 16777215 =
		// 2^24−1 is still exact in a float's significand.
		return (Mathf.FloorToInt (w * 0x3F) << 18) + (Mathf.FloorToInt (z * 0x3F) << 12) + (Mathf.FloorToInt (y * 0x3F) << 6) + Mathf.FloorToInt (x * 0x3F);
	}

	/// <summary>
	/// To the float.
	/// </summary>
	/// <returns>The float.</returns>
	/// <param name="factor">Factor.</param>
	public static float ToFloat (Vector4 factor)
	{
		return ToFloat (Mathf.Clamp01 (factor.x), Mathf.Clamp01 (factor.y), Mathf.Clamp01 (factor.z), Mathf.Clamp01 (factor.w));
	}

	/// <summary>
	/// To the float.
	/// </summary>
	/// <returns>The float.</returns>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	/// <param name="z">The z coordinate.</param>
	public static float ToFloat(float x, float y, float z)
	{
		x = (x < 0) ? 0 : (1 < x) ? 1 : x;
		y = (y < 0) ? 0 : (1 < y) ? 1 : y;
		z = (z < 0) ? 0 : (1 < z) ? 1 : z;
		// Three 8-bit fields, at most 0xFFFFFF, so the result converts to float exactly.
		return (Mathf.FloorToInt (z * 0xff) << 16) + (Mathf.FloorToInt (y * 0xff) << 8) + Mathf.FloorToInt (x * 0xff);
	}

	/// <summary>
	/// To the float.
	/// </summary>
	/// <returns>The float.</returns>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	public static float ToFloat (float x, float y)
	{
		x = (x < 0) ? 0 : (1 < x) ? 1 : x;
		y = (y < 0) ? 0 : (1 < y) ? 1 : y;
		// Two 12-bit fields. E.g. x = 0.5 gives floor(2047.5) = 2047 in the low bits.
		return (Mathf.FloorToInt (y * 0xFFF) << 12) + Mathf.FloorToInt (x * 0xFFF);
	}
}
