/*
 * Inspector-made asset mapping integer keys to lists of storm elements; Odin serialization lets
 * the dictionary be saved.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "DataStorm", menuName = "SkyForce/Data Storm")]
public class DataStorm : SerializedScriptableObject
{
    public Dictionary<int, List<DataElementStorm>> dataStorm;
}
