/*
 * Tracks in-progress database commands as a static list of keys that acts as a set. Lock refuses a
 * key that is already held and stamps the time, while Unlock and UnlockAll release keys.
 * IsDisorder reports a stall while any key is held. Because one timestamp is shared by all keys,
 * the delay is measured from the latest Lock or RefreshLockTime, not from the oldest lock.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DBLock
{
    private static List<DATABASE_KEY> dbKeyLock = new List<DATABASE_KEY>();

    private static DateTime lockedTime = DateTime.Now;

    public static bool IsLock(DATABASE_KEY type)
    {
        foreach (var iter in dbKeyLock)
        {
            if (iter == type) return true;
        }

        return false;
    }

    public static bool Lock(DATABASE_KEY type)
    {
        if (IsLock(type))
            return false;

        dbKeyLock.Add(type);
        RefreshLockTime();

        return true;
    }

    public static void Unlock(DATABASE_KEY type)
    {
        dbKeyLock.Remove(type);
    }

    public static void UnlockAll()
    {
        dbKeyLock.Clear();
    }

    public static bool IsDisorder(float normalTime)
    {
        if (dbKeyLock.Count == 0)
            return false;

        // With normalTime 5, a last stamp taken 7 seconds ago returns true, and one taken 3
        // seconds ago returns false.
        if ((DateTime.Now - lockedTime).TotalSeconds < normalTime)
            return false;

        return true;
    }

    public static void RefreshLockTime()
    {
        lockedTime = DateTime.Now;
    }

    public static void LogLockedPacket()
    {
        if (0 < dbKeyLock.Count)
        {
            foreach (var iter in dbKeyLock)
            {
                Debug.LogErrorFormat(" >> [{0}].{1}", (int)iter, iter.ToString());
            }
        }
    }
}
