using UnityEngine;
using Mono.Data.Sqlite;

/// <summary>
/// Holds no logic; both Unity callbacks are empty.
/// </summary>
public class DataBaseReturn : MonoBehaviour {

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
