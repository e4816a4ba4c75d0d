/*
 * Editor-created asset listing missions, each pairing a mission type with a name and a quantity.
 */
using System.Collections.Generic;
using UnityEngine;
using SkyForce;

[CreateAssetMenu(fileName = "Data MissionMode", menuName = "SkyForce/Data MissionMode")]
public class MissionMode : ScriptableObject
{
    public List<ElementMissionMode> listMissionMode;
}

[System.Serializable]
public class ElementMissionMode
{
    public TypeMissionMode typeMission;
    public string name;
    public int quantity;
}
