/*
 * Championship enums for mode, drawn record kind, match and play state and overall phase; only
 * ChampMode starts None at -1, so Official is 0.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Championship
{   
    public enum ChampMode { None = -1, Official = 0, Custom }

    public enum DrawRecType { None = 0, HR, HIT, SO, FIELD }

    public enum MatchState { Wait = 0, Playing, End }

    public enum PlayState { ReadyPlay = 0, SinglePlay, BlockPlay }

    public enum ChampState { None = 0, Wait, Tryout, TryoutReward, Tournament, Reward, End }
}
