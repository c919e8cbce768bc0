/*
 * Attaches one cheat component per cheat category to the same GameObject and stores each in an
 * array indexed by the category enum. Start creates and registers them, then Initialize hands
 * every component the shared static game manager and this manager; typed properties cast the array
 * slots back to their concrete classes.
 */
using UnityEngine;
using Match;

/// <summary>
/// Values from pitcher through camera are array slots 0 to 5, total equals the slot count of 6, and
/// none, at -1, is not a valid index.
/// </summary>
public enum cheatType
{
    none = -1,
    pitcher,
    batter,
    runner,
    defender,
    utility,
    camera,
    total
}

public struct cheatHitPos
{
    public Vector3 hitPos;
    public float LHValue;
    public float LRValue;
    public float hitForce;
    public bool hitSlice;
    public float sliceAngle;
    public float slicePoint;
}


public class CheatManager : MonoBehaviour
{
    /// <summary>
    /// Static and set from outside, so it must be assigned before Start runs or every component is
    /// initialized with null.
    /// </summary>
    static public Match.GameManager gameMgr { private get; set; }
    [HideInInspector]
    public cheatBase[] cheat;

    public cheatType type { get; private set; }
    /// <summary>
    /// Each accessor reads the array that Start builds, so reading one before Start throws.
    /// </summary>
    public cheat_pitcher cheatPitcher { get { return (cheat_pitcher)cheat[(int)cheatType.pitcher]; } }
    public cheat_batter cheatBatter { get { return (cheat_batter)cheat[(int)cheatType.batter]; } }
    public cheat_runner cheatRunner { get { return (cheat_runner)cheat[(int)cheatType.runner]; } }
    public cheat_defender cheatDefender { get { return (cheat_defender)cheat[(int)cheatType.defender]; } }
    public cheat_util cheatUtil { get { return (cheat_util)cheat[(int)cheatType.utility]; } }
    public cheat_camera cheatCamera { get { return (cheat_camera)cheat[(int)cheatType.camera]; } }

    // Use this for initialization
    void Start()
    { 
        cheat = new cheatBase[(int)cheatType.total];
        cheat[(int)cheatType.pitcher] = gameObject.AddComponent<cheat_pitcher>();
        cheat[(int)cheatType.batter] = gameObject.AddComponent<cheat_batter>();
        cheat[(int)cheatType.runner] = gameObject.AddComponent<cheat_runner>();
        cheat[(int)cheatType.defender] = gameObject.AddComponent<cheat_defender>();
        cheat[(int)cheatType.utility] = gameObject.AddComponent<cheat_util>();
        cheat[(int)cheatType.camera] = gameObject.AddComponent<cheat_camera>();

        Initialize();
    }
    public void Initialize()
    {
        for (int i = 0; i < cheat.Length; i++)
            cheat[i].Initialize(gameMgr, this);
    }
}
