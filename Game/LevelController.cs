/*
 * Serialized level data: map type, level number, parent transforms and lists of paths and islands;
 * each PathData pairs a wave's info with the points of its path, a start value and a move type.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelController : MonoBehaviour
{
    public SkyForce.TypeMap typeMap;
    public int level;
    public Transform transformPath;
    public Transform transformIsLand;
    [SerializeField] public List<PathData> listPath;
    [SerializeField] public List<IslandData> listIsLand;
    int pathCountCurrent; 
}
[System.Serializable]
public class PathData
{
    public InfoWave infoWave;
    public List<Vector3> listPos;
    public float posStart;
    public SkyForce.TypeMove typeMove;
}
