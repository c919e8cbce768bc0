/*
 * Schedules defense moves: each SetMove variant builds a plain, accelerating or curved move,
 * passes on the delegates and starts a coroutine that waits StartTime minus curTime seconds. When
 * the wait ends, the coroutine enables the component and makes that move current unless Reset has
 * run since, so a later-firing move replaces an earlier one. Reset drops the current move, stops
 * pending coroutines and disables the component.
 */
using UnityEngine;
using System.Collections;

public class DefenseMoveController : MonoBehaviour
{
    private DefenseMove CurMove;
    public SetPosDelegate SetPos;
    public LookAtDelegate LookAt;
    public GetFrontDelegate GetFront;
    public static Match.GameManager gameMgr { private get; set; }

    /// <summary>
    /// Set by Reset and cleared by every accepted SetMove call; a pending coroutine installs its
    /// move only while this is false.
    /// </summary>
    private bool bHardReset;

    public DefenseMoveController() { }

    private void Init()
    { 
    }

    public void Reset()
    {
        CurMove = null;
        base.StopAllCoroutines();
        this.enabled = false;
        bHardReset = true;
    }

    public void SetMove( float curTime , float StartTime, float EndTime, Vector3 startPos, Vector3 endPos)
    {
        // A move that ends before it starts is dropped without scheduling anything.
        if(EndTime < StartTime)
        {
            return;
        }

        bHardReset = false;
        DefenseMove tempMove = new DefenseMove();
        tempMove.SetPos = SetPos;
        tempMove.Setup(StartTime, EndTime, startPos, endPos);
        StartCoroutine(MoveFunction(tempMove, StartTime - curTime));
    }

    public void SetMove( float curTime ,  float Speed ,  float StartTime ,  float EndTime ,  Vector3 startPos ,  Vector3 endPos ,  float AccelTime )
    {
        if (EndTime < StartTime)
        {
            return;
        }

        bHardReset = false;
        DefenseMoveAccel tempMove = new DefenseMoveAccel();
        tempMove.SetPos = SetPos;
        tempMove.Setup(Speed, StartTime, EndTime, startPos, endPos, AccelTime);
        StartCoroutine(MoveFunction(tempMove, StartTime - curTime));
    }

    public void SetMoveCurve(float curTime, float StartTime, float EndTime, Vector3 startPos, Vector3 endPos)
    {
        if (EndTime < StartTime)
        {
            return;
        }

        bHardReset = false;
        DefenseMoveCurve tempMove = new DefenseMoveCurve();
        tempMove.SetPos = SetPos;
        tempMove.LookAt = LookAt;
        tempMove.GetFront = GetFront;

        tempMove.Setup(StartTime, EndTime, startPos, endPos);
        StartCoroutine(MoveFunction(tempMove, StartTime - curTime));
    }

    IEnumerator MoveFunction(DefenseMove move , float delayTime)
    {
        // A start time at or before curTime skips the wait, so the move becomes current during the
        // StartCoroutine call itself.
        if(delayTime > 0f)
        {
            yield return new WaitForSeconds(delayTime);
        }

        if (!bHardReset)
        {
            CurMove = null;
            this.enabled = true;
            CurMove = move;
        }

        move = null;
    }

    void Update()
    {
    }
}
