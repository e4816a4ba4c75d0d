/*
 * Runs one pooled falling rocket. InitInfor picks a random ground target and shows a warning
 * marker there for timeWarning seconds. It also places the rocket above the top edge at the same
 * x. Once the warning ends, Update moves the rocket straight down at moveSpeed. On arrival the
 * rocket shakes the camera, plays an explosion and damages the ship if it is within
 * radiusExplosion. It then returns itself to the pool. The move helper at the bottom handles
 * stepping and detects arrival once.
 */
using System;
using System.Collections;
using SkyForce;
using UnityEngine;

public class RocketWarningZ9 : MonoBehaviour
{
    [SerializeField]
    private float timeWarning;

    private Vector3 target;
    [SerializeField] private GameObject objWarning, objRocket;

    [SerializeField] private float radiusExplosion;
    private float atk;
    public float ratioDmg;

    private bool isMoveRocket;

    public void InitInfor()
    {
        // The damage scales with the ship's maximum HP; for example, a ratio of 0.25 × 400 max HP
        // gives 100.
        atk = ratioDmg * Singleton<GameController>.Instance.shipController.maxHp;
        target = Vector3.zero;
        target.x = UnityEngine.Random.Range(Singleton<GameManager>.Instance.tranSideLeft.position.x + .5f,
            Singleton<GameManager>.Instance.tranSideRight.position.x - .5f);
        // The target x stays half a unit inside each side. The target y runs from half a unit
        // above the bottom up to 1, so rockets land only in the lower part of the screen.
        target.y = UnityEngine.Random.Range(Singleton<GameManager>.Instance.tranSideBottom.position.y + .5f, 1);
        objRocket.transform.position = new Vector3(target.x, Singleton<GameManager>.Instance.tranSideTop.position.y + 1, 0); 
        
        isMoveRocket = false;
        objWarning.SetActive(true);
        objWarning.transform.position = target;

        StartCoroutine(WarningRocekt());

        // The move helper must be reset here, or a pooled rocket that finished an earlier fall
        // would never move again.
        SetupBeforMove();
    }

    IEnumerator WarningRocekt()
    {
        yield return new WaitForSeconds(timeWarning);
        objWarning.SetActive(false);
        isMoveRocket = true;
    }

    public void Update()
    {
        if (!isMoveRocket)
        {
            return;
        }
        
        MoveToTargetWithSpeed(objRocket.transform, target, moveSpeed, OnRocketMoveComplete);

        // If the game leaves its action phase mid-fall, the rocket is returned to the pool without
        // exploding.
        if (!Singleton<GameController>.Instance.isActionIngame)
        {
            Singleton<GameController>.Instance.poolController.DestroyRocketWarning(this);
        }
    }
    
    private void OnRocketMoveComplete()
    {
        EventManager.Instance.Raise(new EventShakingCamera());
        
        FXExploision();
        
        // The damage check uses the target position, not the rocket's final position, and the
        // ship's transform, with a 3D distance.
        if (Vector3.Distance(target, Singleton<GameController>.Instance.shipController.transform.position) <=
            radiusExplosion)
        {
            Singleton<GameController>.Instance.shipController.HP(atk);
        }
        
        Singleton<GameController>.Instance.poolController.DestroyRocketWarning(this);
    }
    
    public void FXExploision()
    {
        Singleton<GameController>.Instance.poolController.SpawnFXExloision(target, TypeEffectExploision.EffectE_xploision_Enemy_Sky3);
    }
    
    private float distance;
    private Vector3 velocity;
    private Vector3 v3Distance;
    private bool isMoveFinished;
    [SerializeField] private float moveSpeed;
    
    public void SetupBeforMove()
    {
        distance = 10f;
        isMoveFinished = false;
    }

    public void MoveToTargetWithSpeed(Transform transObjMove, Vector3 target, float speed, Action OnMoveCompleted = null)
    {
        if (isMoveFinished)
        {
            return;
        }
        
        transObjMove.position = Vector3.MoveTowards(transObjMove.position, target, speed * Time.deltaTime);

        // Only x and y count. Arrival means a squared distance below 0.05, which is about 0.22
        // units. After that, isMoveFinished makes the callback fire only once.
        v3Distance = target - transObjMove.position;
        v3Distance.z = 0;
        distance = v3Distance.sqrMagnitude;
        
        if (distance < .05f)
        {
            isMoveFinished = true;
            
            if (OnMoveCompleted != null)
            {
                OnMoveCompleted.Invoke();
            }
        }
    }
}
