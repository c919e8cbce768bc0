/*
 * Abstract base for a countable mission. Subclasses fill it through Apply, and progress changes
 * through SetCount. The state property derives Clear, Unlock, Lock or CompleteLock from the lock
 * flags and the two counts.
 */
using System.Collections.Generic;

public abstract class MissionItem
{
	public class Reward {
		public int itemTID;
		public long itemCount;
	}

    public enum State
    {
        None = 0,
        Clear,          // 클리어
        Unlock,         // 진행 가능
        Lock,           // 잠금
        CompleteLock,   // 잠금 (완료 불가)
    }

    protected bool          isLock;
    protected bool          isCompleteLock;
    protected int           titleStringID;
    protected int           descStringID;
    public int	moveSceneTID					{ get; protected set; } // 미션 바로가기

    public long             currentCount                    { get; private set; }
    public long             currentCountClampMax            { get { return currentCount <= maxCount ? currentCount : maxCount; } }
    public long             maxCount                        { get; protected set; }
    public List<Reward>     lstReward                       { get; protected set; }

    /// <summary>
    /// Uses the clamped count and truncates: 7 of 9 gives 77, 12 of 9 gives 100, and a maxCount of
    /// 0 gives 0.
    /// </summary>
    public int              percentage                      { get { return maxCount > 0 ? (int)((float)currentCountClampMax / (float)maxCount * 100f) : 0; } }
    public string           title                           { get { return Manage.Utility.GetString(titleStringID); } }
    public string           description                     { get { return Manage.Utility.GetStringFormat(descStringID, maxCount); } }

    /// <summary>
    /// Priority is CompleteLock, then Lock, then Clear once currentCount reaches maxCount, else
    /// Unlock; with maxCount 0, an unlocked mission is already Clear.
    /// </summary>
    public State state
    {
        get
        {
            if (isCompleteLock)
                return State.CompleteLock;

            else if (isLock)
                return State.Lock;

            else if (!isLock)
            {
                if (currentCount >= maxCount)
                    return State.Clear;

                return State.Unlock;
            }

            return State.None;
        }
    }

    protected MissionItem()
    {

    }

    /// <summary>
    /// Resets isCompleteLock, so reapplying data is the way out of CompleteLock.
    /// </summary>
    protected void Apply(long currentCount, long maxCount, int titleStringID, int descStringID, int moveSceneTID, List<Reward> lstReward, bool isLock = false)
    {
        isCompleteLock = false;

        this.currentCount = currentCount;
        this.maxCount = maxCount;
        this.titleStringID = titleStringID;
        this.descStringID = descStringID;
        this.moveSceneTID = moveSceneTID;
        this.lstReward = lstReward;

        this.isLock = isLock;
    }

    /// <summary>
    /// Only an Unlock mission gets locked; Clear, Lock and CompleteLock missions stay as they are.
    /// </summary>
    public void Lock()
    {
        if (state != State.Unlock)
            return;

        isLock = true;
    }

    /// <summary>
    /// Has no effect while CompleteLock is set, because state then reports CompleteLock rather than
    /// Lock.
    /// </summary>
    public void Unlock()
    {
        if (state != State.Lock)
            return;

        isLock = false;
    }

    public void CompleteLock()
    {
        isCompleteLock = true;
    }

	/// <summary>
	/// Stores the count unclamped; readers that need a bounded value use currentCountClampMax.
	/// </summary>
	public virtual void SetCount(long count)
	{
		currentCount = count;
	}
}
