/*
 * Base for every cheat component: Initialize stores the game manager and owning CheatManager for
 * subclasses.
 */
using UnityEngine;
using Match;

public class cheatBase : MonoBehaviour
{
    protected CheatManager mgr;
    public GameManager gameMgr;
    public Match.GameInfo gameInfo { get { return gameMgr.gameInfo; } }

    public virtual void Initialize(GameManager gm, CheatManager _mgr)
    {
        gameMgr = gm;
        mgr = _mgr;
    }
}
