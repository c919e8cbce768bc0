using UnityEngine;

/// <summary>
/// Turns a fielder's model toward a point.
/// </summary>
public delegate void LookAtDelegate(Vector3 target);
