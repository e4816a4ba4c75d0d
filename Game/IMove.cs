/*
 * Contract with one Move call taking an item kind and three Vector3 positions.
 */
using SkyForce;
using UnityEngine;
using UnityEngine.Events;

public interface IMove
{
	void Move(TypeMoveItem typeItem, Vector3 posInstance, Vector3 v3Target1, Vector3 v3Target2);
}
