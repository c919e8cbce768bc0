/// <summary>
/// Sound group of the sound tables; each group has its own volume.
/// </summary>
public enum SoundGroupType
{
	BGM,
	Effect,
}
