/*
 * Pairs an island object with an integer id; data only.
 */
using UnityEngine;

internal class InfoIsLandAppear
{
	public GameObject isLand;

	public int id;
}
