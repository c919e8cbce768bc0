// Stands in for the MasterAudio sound plug-in: sound requests are taken and nothing is played.
namespace DarkTonic.MasterAudio
{
	public class MasterAudio : UnityEngine.MonoBehaviour
	{
		public static void PlaySound(string sType)
		{
		}
	}
}
