using UnityEngine;

/// <summary>
/// The direction a fielder's model faces.
/// </summary>
public delegate Vector3 GetFrontDelegate();
