/*
 * Growth states with None at -1, so Lock is 0 and Complete 3.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mission
{
    public enum GrowthState
    {
        None = -1,

        Lock,
        Doing,
        Reward,
        Complete,
    }
}
