/*
 * Gives time values that Time.timeScale does not affect, so they keep advancing while the game is
 * paused.
 */
using UnityEngine;

public class RealTime : MonoBehaviour
{
    public static float time
    {
        get { return Time.unscaledTime; }
    }

    public static float deltaTime
    {
        get { return Time.unscaledDeltaTime; }
    }
}
