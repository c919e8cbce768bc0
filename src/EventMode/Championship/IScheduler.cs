/*
 * Declares the two operations a scheduler offers: building a schedule and advancing to the next
 * round.
 */
using UnityEngine;

namespace EventMode.Championship
{
    public interface IScheduler
    {
        void MakeSchedule();

        void NextRound();
    }
}
