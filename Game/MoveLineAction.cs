/*
 * Holds the state for moving one transform toward a target, either eased with SmoothDamp or at a
 * fixed speed. Both methods stop once within range, call the completion callback once, and ignore
 * later calls until SetupBeforMove re-arms them.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "MoveLineAction", menuName = "SkyForce/Move Line Action")]
public class MoveLineAction : ScriptableObject
{
	bool isMoveFinished;
	float distance;
	/// <summary>
	/// Carried between SmoothDamp calls as its ref velocity.
	/// </summary>
	Vector3 velocity;
	Vector3 v3Distance;

	public void SetupBeforMove()
	{
		distance = 10;
		isMoveFinished = false;
	}

	public void MoveToTargetWithTime(Transform transObjMove, Vector3 target, float smoothTime, System.Action OnMoveCompleted = null)
	{
		if (isMoveFinished) return;
		
		transObjMove.position = Vector3.SmoothDamp(transObjMove.position, target, ref velocity, smoothTime);
		v3Distance = (target - transObjMove.position);
		v3Distance.z = 0;
		distance = v3Distance.sqrMagnitude;
		// This is a squared distance with z dropped, so 0.15 means within about 0.39 units in x
		// and y.
		if (distance < 0.15f)
		{
			isMoveFinished = true;

			if (OnMoveCompleted != null)
			{
				OnMoveCompleted();

			}
		}
	}

	public void MoveToTargetWithSpeed(Transform transObjMove, Vector3 target, float speed, System.Action OnMoveCompleted = null)
	{
		if (isMoveFinished) return;
		
		transObjMove.position = Vector3.MoveTowards(transObjMove.position, target, speed * Time.deltaTime);
		v3Distance = (target - transObjMove.position);
		v3Distance.z = 0;
		distance = v3Distance.sqrMagnitude;
		if (distance < 0.15f)
		{
			isMoveFinished = true;

			if (OnMoveCompleted != null)
			{
				OnMoveCompleted();

			}
		}
	}
}
