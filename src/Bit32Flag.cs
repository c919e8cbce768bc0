/// <summary>
/// 32 on/off flags in one int; each flag is a bit index from 0 to 31.
/// </summary>
public class Bit32Flag
{
	private uint flags;

	public void Active(int index)
	{
		flags |= 1u << index;
	}

	public void Remove(int index)
	{
		flags &= ~(1u << index);
	}

	public bool IsActive(int index)
	{
		return 0 != (flags & (1u << index));
	}

	public void Clear()
	{
		flags = 0;
	}
}
