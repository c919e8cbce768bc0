/*
 * Moves an object along the StartPos-EndPos line, using accumulated travel as the lerp fraction
 * and adding a boost that fades out over AccelTime.
 */
using UnityEngine;

public class DefenseMoveAccel : DefenseMove
{
    float Speed = 0f;
    float AccelTime = 0f;
    float Travelled = 0f;
    bool Started = false;

    public void Setup(float Speed, float StartTime, float EndTime, Vector3 startPos, Vector3 endPos ,float AccelTime)
    {
        this.Speed = Speed;
        this.AccelTime = AccelTime;
        Travelled = 0f;
        Started = false;
        base.Setup(StartTime,EndTime,startPos,endPos);
    }

    public override void Move(float step)
    {
        Vector3 pos = this.StartPos;
        float a = 0;
        float s = Travelled;
        float v = Speed;
        float At = AccelTime;
        // StartTime is overwritten with the current time, so t counts from the first call of Move, not
        // from the scheduled start.
        if (!Started) { StartTime = Time.time; Started = true; }
        if (Time.time < EndTime)
        {
            float t = Time.time - StartTime;
            if (t < At)
            {
                // The boost falls from 50*Speed at t=0 to 0 at t=At; with Speed 1, At 0.5 and t
                // 0.25, a is about 35.4 and v about 9.8.
                a = 50 * Speed * Mathf.Cos(90 * Mathf.PI / 180 * t / At);
                v = Speed + a * t;
                s += v * Time.deltaTime;
            }
            else
            {
                s += Speed * Time.deltaTime;
            }
            // Lerp clamps s to 0..1, so once travel passes 1 the object rests at EndPos.
            pos = Vector3.Lerp(StartPos, EndPos, s);
            SetPos(pos);
            Travelled = s;
        }
    }
}
