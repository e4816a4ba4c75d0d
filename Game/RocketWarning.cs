/*
 * Rocket strike enemy. On init it picks a random target, shows a warning marker there and parks
 * the rocket 1 unit above the top edge in the same column. After timeWarning seconds the marker
 * hides, and each UpdateEnemy moves the rocket toward the target at moveSpeed. On arrival it
 * shakes the camera, explodes and dies, and it damages the ship if the ship is within
 * radiusExplosion of the target.
 */
using System;
using System.Collections;
using UnityEngine;

public class RocketWarning : EnemyController
{
    [SerializeField]
    private float timeWarning;

    /// <summary>
    /// Impact point chosen in each InitInfor; the explosion effect also spawns here.
    /// </summary>
    private Vector3 target;

    [SerializeField]
    private GameObject objWarning;

    [SerializeField]
    private GameObject objRocket;

    [SerializeField]
    private float radiusExplosion;

    private bool isMoveRocket;

    private bool isMoveFinished;

    /// <summary>
    /// Holds the squared distance from rocket to target, not the plain distance.
    /// </summary>
    private float distance;

    private Vector3 velocity;

    private Vector3 v3Distance;

    public override void InitInfor(InfoWave infoWave)
    {
        base.InitInfor(infoWave);
        this.target = Vector3.zero;
        this.target.x = UnityEngine.Random.Range(Singleton<GameManager>.Instance.tranSideLeft.position.x + 0.5f, Singleton<GameManager>.Instance.tranSideRight.position.x - 0.5f);
        // y runs from 0.5 above the bottom edge up to world y 1.
        this.target.y = UnityEngine.Random.Range(Singleton<GameManager>.Instance.tranSideBottom.position.y + 0.5f, 1f);
        this.objRocket.transform.position = new Vector3(this.target.x, Singleton<GameManager>.Instance.tranSideTop.position.y + 1f, 0f);
        this.isMoveRocket = false;
        this.objWarning.SetActive(true);
        this.objWarning.transform.position = this.target;
        base.StartCoroutine(this.WarningRocekt());
        // Clears the arrival flag so a reused instance can move again.
        this.SetupBeforMove();
    }

    private IEnumerator WarningRocekt()
    {
        yield return new WaitForSeconds(this.timeWarning);
        this.objWarning.SetActive(false);
        this.isMoveRocket = true;
        yield break;
    }

    public override void UpdateEnemy(Vector3 dir)
    {
        base.UpdateEnemy(dir);
        if (this.isMoveRocket)
        {
            // Moves objRocket, not this enemy's own transform.
            this.MoveToTargetWithSpeed(this.objRocket.transform, this.target, this.moveSpeed, new Action(this.OnRocketMoveComplete));
        }
    }

    private void OnRocketMoveComplete()
    {
        EventManager.Instance.Raise(new EventShakingCamera());
        this.FXExploision();
        this.Die();
        // Uses the ship's position at impact; e.g. with radius 1.5, a ship 1.2 away is hit.
        if (Vector3.Distance(this.target, Singleton<GameController>.Instance.shipController.transform.position) <= this.radiusExplosion)
        {
            Singleton<GameController>.Instance.shipController.HP(this.atk, false, null);
        }
    }

    public override void FXExploision()
    {
        Singleton<GameController>.Instance.poolController.SpawnFXExloision(this.target, SkyForce.TypeEffectExploision.EffectE_xploision_Enemy_Sky3);
    }

    public void SetupBeforMove()
    {
        this.distance = 10f;
        this.isMoveFinished = false;
    }

    /// <summary>
    /// Steps the object toward target by speed*deltaTime. It fires the callback once when the
    /// squared xy gap drops under 0.05 (about 0.22 units), and later calls return early until
    /// SetupBeforMove clears the flag.
    /// </summary>
    public void MoveToTargetWithSpeed(Transform transObjMove, Vector3 target, float speed, Action OnMoveCompleted = null)
    {
        if (this.isMoveFinished)
        {
            return;
        }
        transObjMove.position = Vector3.MoveTowards(transObjMove.position, target, speed * Time.deltaTime);
        this.v3Distance = target - transObjMove.position;
        // z is ignored so a depth difference can't block arrival.
        this.v3Distance.z = 0f;
        this.distance = this.v3Distance.sqrMagnitude;
        if (this.distance < 0.05f)
        {
            this.isMoveFinished = true;
            if (OnMoveCompleted != null)
            {
                OnMoveCompleted();
            }
        }
    }
}
