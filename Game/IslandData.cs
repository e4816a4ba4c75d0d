/*
 * Serializable record of an island id and its position.
 */
using System;
using UnityEngine;

[Serializable]
public class IslandData
{
	public int isLandId;

	public Vector3 pos;
}
