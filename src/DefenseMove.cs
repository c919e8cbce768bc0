/*
 * Holds a timed move between two positions and a SetPos callback; the base Move does nothing, so
 * subclasses supply the motion.
 */
using UnityEngine;

public class DefenseMove
{
    public SetPosDelegate SetPos;

    protected float StartTime = 0;
    protected float EndTime = 0;

    protected Vector3 StartPos;
    protected Vector3 EndPos;

    public DefenseMove()
    {
    }

    public void Setup(float StartTime, float EndTime, Vector3 startPos, Vector3 endPos)
    {
        this.StartTime = StartTime;
        this.EndTime = EndTime;
        StartPos = startPos;
        EndPos = endPos;
    }

    public virtual void Move(float step)
    {
    }
}
