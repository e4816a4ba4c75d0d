/*
 * Fires every sine-path bullet gun in volleys for TIME_ATTACK seconds. IEChangeState raises
 * isAttacking, starts IEAttack and waits. It then clears the flag, resets the layer-1 animator
 * parameter and asks the controller for the next attack. IEAttack fires a volley each
 * timeBetweenDelay until the flag drops or the object goes inactive.
 */
using System.Linq;
using System.Collections;
using UnityEngine;

public class MB2Z11BodyGunAction : FSMActionBoss
{
    private MiniBoss2Z11Controller _controller;

    [SerializeField]
    private float TIME_ATTACK;
    [SerializeField]
    private float timeBetweenDelay;
    [SerializeField]
    [Tooltip("not include percent")]
    private float damagePercent;
    [SerializeField]
    private float speedBullet;
    [SerializeField]
    private BulletMoveSinController[] gunSinBullets;

    private bool isAttacking;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (MiniBoss2Z11Controller)enemy;
    }

    public override void OnEnter()
    {
        base.OnEnter();

        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(IEChangeState());
        }
    }
    private IEnumerator IEChangeState()
    {
        isAttacking = true;
        StartCoroutine(IEAttack());
        yield return new WaitForSeconds(TIME_ATTACK);
        isAttacking = false;
        _controller._animator.SetInteger("Layer1_Param", -1);
        _controller.ChangeAttackState();
    }
    private IEnumerator IEAttack()
    {
        while(isAttacking && gameObject.activeInHierarchy)
        {
            gunSinBullets.ToList().ForEach(x =>
            {
                // Init is repeated before every Shoot, so each volley uses the current speedBullet
                // and damagePercent.
                x.Init(speedBullet, damagePercent, true);
                x.Shoot();
            });
            yield return new WaitForSeconds(timeBetweenDelay);
        }
        yield break;
    }
}
