using UnityEngine;

/// <summary>
/// Places a fielder's model at a point of his move.
/// </summary>
public delegate void SetPosDelegate(Vector3 pos);
