/*
 * Event kinds: Halloween at 0, with None pinned far away at 9999.
 */
using UnityEngine;

#region TypeEventGame

public enum TypeEventGame
{
	Halloween,
	None = 9999
}

#endregion
