using System;
using UnityEngine;

/// <summary>
/// The levels' map data, filled in the inspector: where the car starts and where its spot is.
/// </summary>
public class ImlLevelEditorData : MonoBehaviour
{
    [Serializable]
    public class Level
    {
        public Vector3  PlayerPosition;
        public float    PlayerHeading;
        public Vector3  SpotPosition;
        public float    SpotHeading;
    }

    public Level[] Levels;

    /// <summary>
    /// levelNum counts from 1, like P_Levels.CurrentLevelCnt.
    /// </summary>
    public void LoadLevel(int levelNum)
    {
        var level = Levels[levelNum - 1];
        Player.I.ThisT.position = level.PlayerPosition;
        Player.I.ThisT.rotation = Quaternion.Euler(0, level.PlayerHeading, 0);
        TargetSpot.I.ThisT.position = level.SpotPosition;
        TargetSpot.I.ThisT.rotation = Quaternion.Euler(0, level.SpotHeading, 0);
        LookAtTargetSpot.I.GetTargetSpot();
    }
}
