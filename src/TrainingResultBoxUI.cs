/*
 * MonoBehaviour with empty Start and Update; it does nothing yet.
 */
using Lorrotix.UI;
using MyClub;
using UnityEngine;
using UnityEngine.UI;


public class TrainingResultBoxUI : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
