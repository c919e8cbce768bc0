// Stands in for the Unity engine: Random, GUIUtility, SystemInfo, Handheld, QualitySettings, Graphics and other small statics.
using System;

namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random s_Random = new System.Random();

		public static int Range(int minInclusive, int maxExclusive) { return maxExclusive <= minInclusive ? minInclusive : s_Random.Next(minInclusive, maxExclusive); }
		public static float Range(float minInclusive, float maxInclusive) { return minInclusive + (float)s_Random.NextDouble() * (maxInclusive - minInclusive); }
	}

	public static class GUIUtility
	{
		// The clipboard: a string kept for the process.
		public static string systemCopyBuffer { get; set; } = "";
	}

	public static class SystemInfo
	{
		// A per-user id, kept in PlayerPrefs.
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (!PlayerPrefs.HasKey("__deviceUniqueIdentifier"))
				{
					PlayerPrefs.SetString("__deviceUniqueIdentifier", Guid.NewGuid().ToString("N"));
					PlayerPrefs.Save();
				}
				return PlayerPrefs.GetString("__deviceUniqueIdentifier");
			}
		}
	}

	public static class Handheld
	{
		/// <summary>
		/// Does nothing in this stub; Unity vibrates the device on handheld platforms.
		/// </summary>
		public static void Vibrate() { }
	}

	public static class QualitySettings
	{
		/// <summary>
		/// Both arguments are ignored in this stub, whereas Unity switches the active quality
		/// level.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { }
	}

	public static class Graphics
	{
		public static Rendering.GraphicsTier activeTier { get; set; } = Rendering.GraphicsTier.Tier3;
	}

	public sealed class GraphicsBuffer
	{
	}
}

namespace UnityEngine.Rendering
{
	public enum GraphicsTier
	{
		Tier1 = 0, Tier2 = 1, Tier3 = 2
	}
}

namespace UnityEngine.Assertions
{
	public static class Assert
	{
	}
}

namespace UnityEngine.PostProcessing
{
	public sealed class PostProcessingBehaviour : MonoBehaviour
	{
	}
}

namespace UnityEngine.UIElements
{
	public class VisualElement
	{
	}
}
