/*
 * Holds one mission's table fields; isScene is true only when moveSceneNo exceeds 100, so 101
 * counts and 100 does not.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

using Manage;

public class MissionData
{
    public int TID;
    public int titleID;
    public int detailID;
    public int missionType;
    public int missionTypeValue;
    public int moveSceneNo;

    public bool isScene         { get { return 100 < moveSceneNo; } }
}
