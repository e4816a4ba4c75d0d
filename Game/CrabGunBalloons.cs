/*
 * Bubble attack state: fires wave 12 twice, then after TIME_ACTION stops it, returns to attack
 * selection and triggers Bubble_Finish_Attack.
 */
using SkyForce.Singleton;
using System.Collections;
using UnityEngine;

public class CrabGunBalloons : FSMActionBoss
{
    private BossCrabController _controller;
    private WaveBulletRandomAimingSpread _waveBullet;
    [SerializeField] float TIME_ACTION;
    [Range(0, 1)]
    [SerializeField] float damageRatioOnPlayer;
    private float damage;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BossCrabController)enemy;
        damage = damageRatioOnPlayer * GameController.Instance.shipController.maxHp;
        // The bubble wave is fetched by fixed index 12 of the controller's wave list.
        _waveBullet = _controller.bulletController.listWave[12].GetComponent<WaveBulletRandomAimingSpread>();
    }

    public override void OnEnter()
    {
        base.OnEnter();

        StartCoroutine(IEChangeState());
        // Both coroutines start in the same frame.
        StartCoroutine(IEShootBubble());
    }

    public override void OnExit()
    {
        base.OnExit();

        // Stopping here also ends the bubbles if the state is left early.
        _waveBullet.Shoot(false);
    }

    private IEnumerator IEShootBubble()
    {
        // Shots are TIME_ACTION / 2 apart: with TIME_ACTION 4, Shoot(true) runs at 0 s and 2 s.
        for (int i = 0; i < 2; i++)
        {
            _waveBullet.Shoot(true);
            yield return new WaitForSeconds(TIME_ACTION / 2);
        }
    }

    private IEnumerator IEChangeState()
    {
        yield return new WaitForSeconds(TIME_ACTION);
        _waveBullet.Shoot(false);
        _controller.ChangeStateAttack();
        _controller.animator.SetTrigger("Bubble_Finish_Attack");
    }
}
