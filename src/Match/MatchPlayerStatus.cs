/*
 * Connection and play status of a match player, from Disconnect 0 to View 6, with Max 7.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Match
{
    public enum MatchPlayerStatus
    {
        Disconnect = 0,
        Init,
        Ready,
        Loading,
        Wait,

        Play,
        View,

        Max,
    }
}
