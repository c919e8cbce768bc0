/*
 * Placings numbered by depth: Winner 1, Second 2, then Roundof4 at 3 up to Roundof128 at 8.
 */
using UnityEngine;

namespace Championship
{
    public enum RankType
    {
        None = 0,
        Winner,
        Second,

        Roundof4,
        Roundof8,
        Roundof16,
        Roundof32,
        Roundof64,
        Roundof128,
    }
}
