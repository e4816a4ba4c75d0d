/*
 * Boss action that, on entering, fires three volleys spaced by timeBetweenAttack, then sets the
 * GunBaseFinish animation trigger and changes the controller's attack state. Init must run first,
 * because each volley reads the controller's multi-bullet list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OctopusBodyFireBallAction : FSMActionBoss
{
    BossOctopusController _controller;

    [SerializeField] private float timeBetweenAttack;
    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BossOctopusController)enemy;
    }
    public override void OnEnter()
    {
        base.OnEnter();
        StartCoroutine(IEShoot());
    }


    private IEnumerator IEShoot()
    {
        SetAngleAndShot(180);
        yield return new WaitForSeconds(timeBetweenAttack);

        SetAngleAndShot(150);
        yield return new WaitForSeconds(timeBetweenAttack);

        SetAngleAndShot(-170);
        yield return new WaitForSeconds(timeBetweenAttack);
        
        _controller._animator.SetTrigger("GunBaseFinish");
        _controller.ChangeAttackState();
    }



    private void SetAngleAndShot(float angle)
    {
        // Uses emitters at indices 6 to 9, so the list needs at least ten entries carrying
        // WaveBulletEnemyBase7. Indices 6 and 7 take the angle as given and 8 and 9 take its
        // negation, so a volley at 150 fires at 150 and -150.
        for (int i=6;i< 10; i++)
        {
            var bulletTarget = _controller._multiBulletController.listWave[i].GetComponent<WaveBulletEnemyBase7>();
            if (i == 6 || i == 7)
            {
                bulletTarget.m_angle = angle;
            }
            else
            {
                bulletTarget.m_angle = -angle;
            }
            bulletTarget.Shot();
        }
    }
}
