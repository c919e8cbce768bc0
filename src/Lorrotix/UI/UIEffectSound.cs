global using UIEffectSound = Lorrotix.UI.UIEffectSound;

namespace Lorrotix.UI
{
	/// <summary>
	/// Effect sounds of the UI; the value is the play type of the Effect group in the sound table.
	/// </summary>
	public enum UIEffectSound
	{
		Ok,
		Cancel,
		MenuSelect,
	}
}
