/*
 * Enemy bullet that glides to a random point and then returns itself to the pool. Init picks a
 * target with x between the left and right side markers and y between the bottom marker and 0,
 * then clears the finished flag. Each UpdateMove eases the bullet toward that target with
 * SmoothDamp. Once it is close enough, it leaves the tank boss's list of random-moving bullets and
 * goes back to the pool. A collision hurts the player or the player support and shows an explosion
 * unless the other collider is tagged DestroyArena.
 */
using System.Collections.Generic;
using UnityEngine;

public class BulletMoveRandom : EnemyBullet
{
    private BigbossTankZone9 _controller;
    private bool isMoveFinished;
    private float distance;
    /// <summary>
    /// Smooth time passed to SmoothDamp, roughly how long the approach takes, not an exact arrival
    /// time.
    /// </summary>
    [SerializeField] private float timeMove= 3f;
    private Vector3 velocity;
    private Vector3 v3Distance;
    /// <summary>
    /// Only x and y are ever set, so the target's z stays 0.
    /// </summary>
    private Vector3 target = Vector3.zero;

    public override void Init(Object character)
    {
        base.Init(character);
        target.x = Random.Range(Singleton<GameManager>.Instance.tranSideLeft.position.x, Singleton<GameManager>.Instance.tranSideRight.position.x);
        target.y = Random.Range(Singleton<GameManager>.Instance.tranSideBottom.position.y, 0); 
        // The cast throws unless the bullet's enemy controller is a BigbossTankZone9, whose list
        // OnMoveCompleted edits.
        this._controller = (BigbossTankZone9)enemyController;
        // Clears the finished flag so a bullet reused from the pool moves again.
        SetupBeforMove();
    }

    public override void UpdateMove()
    {
        Move();
    }

    private void Move(){
        MoveToTargetWithTime(transform, target, timeMove, OnMoveCompleted);
    }

    private void OnMoveCompleted(){
        // Removing the bullet from the boss list before handing it back keeps the list to bullets
        // still in flight.
        _controller.listBulletsMoveRandom.Remove(this);
        Singleton<GameController>.Instance.poolController.DestroyBulletMoveRandomZ9(this);
    }

    public void SetupBeforMove()
    {
        // Any value at or above the 0.15 arrival threshold works here; it is recomputed on the
        // next move step.
        distance = 10;
        isMoveFinished = false;
    }

    public void MoveToTargetWithTime(Transform transObjMove, Vector3 target, float smoothTime, System.Action OnMoveCompleted = null)
    {
        if (isMoveFinished)
            return;
        // velocity is passed by ref and carried between frames, which is how SmoothDamp keeps a
        // smooth speed from one call to the next.
        transObjMove.position = Vector3.SmoothDamp(transObjMove.position, target, ref velocity, smoothTime);
        v3Distance = target - transObjMove.position;
        v3Distance.z = 0;
        // Squared distance in the xy plane only; arrival means within about 0.39 units, for
        // example an offset of (0.3, 0.2) gives 0.13, which is below 0.15.
        distance = v3Distance.sqrMagnitude;
        if (distance < .15f)
        {
            // The flag is set before the callback, so the completion callback runs only once even
            // if movement is called again.
            isMoveFinished = true;
            if (OnMoveCompleted != null)
                OnMoveCompleted();
        }
    }

    public void MoveToTargetWithSpeed(Transform transObjMove, Vector3 target, float speed, System.Action OnMoveCompleted = null)
    {
        if (isMoveFinished)
            return;
        // Moves at most speed times the frame time per call and never overshoots the target.
        transObjMove.position = Vector3.MoveTowards(transObjMove.position, target, speed * Time.deltaTime);
        v3Distance = target - transObjMove.position;

        v3Distance.z = 0;
        distance = v3Distance.sqrMagnitude;

        if (distance < .15f)
        {
            isMoveFinished = true;
            if (OnMoveCompleted != null)
                OnMoveCompleted();
        }
    }
    public override void OnTriggerEnter2D(Collider2D other) {
        if (isEnemyBullet)
        {
            if (other.CompareTag("Player")){
                Singleton<GameController>.Instance.shipController.HP(atk, false, null);
            }
            else if(other.CompareTag("PlayerSupport")){
                Singleton<GameController>.Instance.playerSupport.HP(atk, false, null);
            }

        }
        // Any collider not tagged DestroyArena triggers the explosion, whether or not it took
        // damage.
        if (!other.CompareTag("DestroyArena"))
        {
            // A bullet sitting exactly at the world origin shows no explosion.
            if (this.transform.position == Vector3.zero) return;
            posExploision.x = transformBullet.position.x;
            posExploision.y = transformBullet.position.y;
            posExploision.z = transformBullet.position.z;
            ShowExploision();
        }
    }  
}
