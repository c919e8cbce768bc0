using System;

/// <summary>
/// A countdown to a moment: Active sets it that many seconds from now.
/// </summary>
public class ExpireTimer
{
	public DateTime expireTime { get; private set; }

	public ExpireTimer()
	{
		expireTime = DateTime.Now;
	}

	public ExpireTimer(DateTime expireTime)
	{
		this.expireTime = expireTime;
	}

	public void Active(long seconds)
	{
		expireTime = DateTime.Now.AddSeconds(seconds);
	}

	public TimeSpan remain
	{
		get
		{
			TimeSpan span = expireTime - DateTime.Now;
			return (span.Ticks < 0) ? TimeSpan.Zero : span;
		}
	}

	/// <summary>
	/// Seconds left, never below zero.
	/// </summary>
	public double totalSeconds { get { return remain.TotalSeconds; } }
	public int seconds { get { return remain.Seconds; } }
	public bool isExpire { get { return expireTime <= DateTime.Now; } }
}
