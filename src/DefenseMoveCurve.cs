/*
 * Moves an object in two timed straight legs ending at EndPos, turning it toward EndPos each step
 * when LookAt is set.
 */
using UnityEngine;

public class DefenseMoveCurve : DefenseMove
{
    float ControlRatio = 0.2f;
    public LookAtDelegate LookAt;
    public GetFrontDelegate GetFront;

    Vector3 ReStartPos;
    Vector3 ReEndPos;

    public void Setup(float StartTime, float EndTime, Vector3 startPos, Vector3 endPos)
    {
        base.Setup(StartTime, EndTime, startPos, endPos);

        Vector3 vDir = -GetFront();
        vDir.y = 0;
        vDir.Normalize();

        // A lerp at 1 returns its second argument, so ReStartPos is StartPos shifted along vDir by
        // the start-end distance minus 0.2, and ReEndPos is EndPos.
        ReStartPos = Vector3.Lerp(StartPos - vDir * 0.2f, StartPos + vDir * (StartPos - EndPos).magnitude - vDir * 0.2f, 1f);
        ReEndPos = Vector3.Lerp(EndPos - vDir * (StartPos - EndPos).magnitude, EndPos, 1f);
    }

    public override void Move(float step)
    {
        Vector3 pos = Vector3.zero;

        if(StartTime == EndTime)
        {
            pos = ReStartPos;
        }
        else
        { 
            float ratio = (Time.time - StartTime) / (EndTime - StartTime);
            if (ratio > 1f)
            {
                ratio = 1f;
            }

            // The first 70% of the time covers ReStartPos to a point 20% of the way toward
            // StartPos at ReEndPos height; ratio 0.85 is halfway from there to ReEndPos.
            if (ratio < 0.7f)
            {
                pos = Vector3.Lerp(ReStartPos, Vector3.Lerp(ReStartPos, new Vector3(StartPos.x, ReEndPos.y, StartPos.z), ControlRatio), ratio / 0.7f); // (a->b->c)
            }
            else
            {
                pos = Vector3.Lerp(Vector3.Lerp(ReStartPos, new Vector3(StartPos.x, ReEndPos.y, StartPos.z), ControlRatio), ReEndPos, (ratio - 0.7f) / 0.3f);//(b->c->d)	
            }
        }

		SetPos(pos);

        if (LookAt != null)
        {
            LookAt(EndPos);
        }
    }
}
