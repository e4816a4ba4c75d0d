/*
 * Enemy bullet that flies in a straight line to a random point and splits there into random-moving
 * bullets. Init picks a target in the same area as BulletMoveRandom, turns the sprite toward it
 * and clears the finished flag. Setup then chooses the sprite and how many bullets the split
 * makes. Each UpdateMove advances it at constant speed. On arrival it spawns that many
 * BulletMoveRandom bullets at its position, registers them on the tank boss, then removes itself
 * from the boss list and returns to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class BulletMoveTarget : EnemyBullet
{
    [SerializeField] private float speed;
    [SerializeField] private List<Sprite> listSpr;
    [SerializeField] private SpriteRenderer icon;
    /// <summary>
    /// Left at 0 unless Setup runs, in which case arrival spawns no child bullets.
    /// </summary>
    private int countBulletRandom;
    private BigbossTankZone9 _controller;
    private bool isMoveFinished;
    private float distance;
    private Vector3 velocity;
    private Vector3 v3Distance;
    private Vector3 target = Vector3.zero;
    public override void Init(Object character)
    {
        base.Init(character);
        target.x = Random.Range(Singleton<GameManager>.Instance.tranSideLeft.position.x, Singleton<GameManager>.Instance.tranSideRight.position.x);
        target.y = Random.Range(Singleton<GameManager>.Instance.tranSideBottom.position.y, 0); 
        this._controller = (BigbossTankZone9)enemyController;
        // Faces the sprite toward the target chosen on the lines above, so the target must be set
        // first.
        transform.eulerAngles = new Vector3(0,0,MathfAngle(target));
        SetupBeforMove();
    }

    /// <summary>
    /// A small bullet uses sprite 0 and splits into 1; any other uses sprite 1 and splits into 3,
    /// so listSpr needs two entries.
    /// </summary>
    public void Setup(bool isBulletSmall){
        if(isBulletSmall){
            icon.sprite = listSpr[0];
            countBulletRandom = 1;
        }
        else{
            icon.sprite = listSpr[1];
            countBulletRandom = 3;
        }
    }

    public override void UpdateMove()
    {
        Move();
    }

    private void Move(){
        // speed is in units per second because MoveToTargetWithSpeed scales it by the frame time.
        MoveToTargetWithSpeed(transform, target, speed, OnMoveCompleted);
    }

    private void OnMoveCompleted(){
        for(int i = 0; i < countBulletRandom ; i++){ 
            // Each child is placed at the arrival point and picks its own random target in its
            // Init.
            BulletMoveRandom bulletMoveRandom = Singleton<GameController>.Instance.poolController.GetPoolBulletMoveRandomZ9(transform.position, _controller.prefabBulletMoveRandom);
            bulletMoveRandom.Init(_controller);
            _controller.listBulletsMoveRandom.Add(bulletMoveRandom);
        }
        // Leaves the boss list before going back to the pool, after its children have been
        // registered.
        _controller.listBulletsMoveTarget.Remove(this);
        Singleton<GameController>.Instance.poolController.DestroyBulletMoveTargetZ9(this);
    }

    public void SetupBeforMove()
    {
        distance = 10;
        isMoveFinished = false;
    }

    public void MoveToTargetWithTime(Transform transObjMove, Vector3 target, float smoothTime, System.Action OnMoveCompleted = null)
    {
        if (isMoveFinished)
            return;
        // velocity persists between calls by ref, as SmoothDamp needs for smoothing.
        transObjMove.position = Vector3.SmoothDamp(transObjMove.position, target, ref velocity, smoothTime);
        v3Distance = target - transObjMove.position;
        v3Distance.z = 0;
        // Squared xy distance, so arrival is within about 0.39 units of the target.
        distance = v3Distance.sqrMagnitude;
        if (distance < .15f)
        {
            isMoveFinished = true;
            if (OnMoveCompleted != null)
                OnMoveCompleted();
        }
    }

    public void MoveToTargetWithSpeed(Transform transObjMove, Vector3 target, float speed, System.Action OnMoveCompleted = null)
    {
        if (isMoveFinished)
            return;
        // Steps toward the target by speed times the frame time, never passing it.
        transObjMove.position = Vector3.MoveTowards(transObjMove.position, target, speed * Time.deltaTime);
        v3Distance = target - transObjMove.position;

        v3Distance.z = 0;
        distance = v3Distance.sqrMagnitude;

        if (distance < .15f)
        {
            // Setting the flag before the callback makes the split happen only once.
            isMoveFinished = true;
            if (OnMoveCompleted != null)
                OnMoveCompleted();
        }
    }
    private float MathfAngle(Vector3 target){
        // Atan2 gives the angle from the +x axis and the 90 degree offset rotates it, so a target
        // straight below gives -90 + 90 = 0 degrees.
        return Mathf.Atan2(target.y - transform.position.y, target.x - transform.position.x) * Mathf.Rad2Deg + 90f;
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
        // Any collider other than one tagged DestroyArena shows an explosion, unless the bullet
        // sits exactly at the origin.
        if (!other.CompareTag("DestroyArena"))
        {
            if (this.transform.position == Vector3.zero) return;
            posExploision.x = transformBullet.position.x;
            posExploision.y = transformBullet.position.y;
            posExploision.z = transformBullet.position.z;
            ShowExploision();
        }
    }  
}
