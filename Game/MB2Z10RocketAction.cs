/*
 * Rocket barrage for the zone-10 mini boss. One coroutine fires a random wave every timeShootDelay
 * seconds while isShooting holds. A second coroutine clears that flag after TOTAL_TIME_ACTION
 * seconds and moves the controller to its next attack state.
 */
using System.Collections;
using UnityEngine;

public class MB2Z10RocketAction : FSMActionBoss
{
    #region === Override ===

    private MiniBoss2Zone10Controller _controller;

    [SerializeField]
    private float TOTAL_TIME_ACTION; 
    [SerializeField]
    private float timeShootDelay; // cứ bao nhieu thời gian sẽ là 1 lần Shot

    private bool isShooting;

    #endregion

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (MiniBoss2Zone10Controller)enemy;

        isShooting = false;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        StartCoroutine(IEShoot());
        StartCoroutine(IEChangeState());
    }

    public override void OnExit()
    {
        base.OnExit();
        isShooting = false;
    }

    #region === Private ===

    private IEnumerator IEShoot()
    {
        isShooting = true;

        while(isShooting)
        {
            // Waves 0 to 5 are drawn independently each time, so the same gun can fire twice in a
            // row; listWave needs at least six entries.
            _controller._multiBulletController.listWave[GetRandomGun()].Shot();
            yield return new WaitForSeconds(timeShootDelay);
        }

        yield return null;
    }

    private int GetRandomGun()
    {
        return Random.Range(0, 6);
    }

    private IEnumerator IEChangeState()
    {
        yield return new WaitForSeconds(TOTAL_TIME_ACTION);

        // Clearing isShooting lets IEShoot leave its loop after its current wait, rather than
        // stopping it at once.
        isShooting = false;
        _controller.ChangeAttackState();
    }

    #endregion
}
