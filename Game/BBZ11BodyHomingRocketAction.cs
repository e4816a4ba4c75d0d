/*
 * Runs one boss attack in two overlapping sequences. The arm fires six electric-ball waves,
 * alternating left and right. After a two-second head start, every other gun part fires its first
 * wave in turn. Only the arm sequence ends the state, by calling FinishAttackState.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BBZ11BodyHomingRocketAction : FSMActionBoss {

    #region === Override ===

    private BigBossZone11Controller _controller;

    [SerializeField]
    private float timeDelayBetween;

    [SerializeField]
    private float timeDelayBetweenElectric;

    #endregion


    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BigBossZone11Controller)enemy;
    }

    public override void OnEnter()
    {
        base.OnEnter();

        // The attack only starts while in-game action is on and the object is active, since Unity
        // cannot start a coroutine on an inactive GameObject.
        if (GameController.Instance.isActionIngame && gameObject.activeInHierarchy)
        {
            StartCoroutine(IEAttack());
        }
    }

    #region ===Private===

    private IEnumerator IEAttack()
    {
        StartCoroutine(IEAttackElectricBall());
        yield return new WaitForSeconds(2f);

        // rd picks which guns fire: with rd = 0, indices 0, 2 and 4 shoot; with rd = 1, indices 1,
        // 3 and 5 shoot.
        int rd = Random.Range(0, 2);

        List<BigBossZone11Part> listGunParts = _controller.GetAllGunPart();

        for (int i = 0; i < listGunParts.Count; i++)
        {
            if (i % 2 == rd)
            {
                MultiBulletController bullet = (MultiBulletController)listGunParts[i].bulletController;
                bullet.listWave[0].Shot();
                yield return new WaitForSeconds(timeDelayBetween);
            }
        }
    }

    private IEnumerator IEAttackElectricBall()
    {
        BigBossZone11Part arm = _controller.GetArmPart();
        Animator armAnimator = arm.GetAnimator();
        MultiBulletController bullet = (MultiBulletController)arm.bulletController;
        for (int i = 0; i < 6; i++)
        {
            // Even passes drive the left arm and wave 0, odd passes the right arm and wave 1, so
            // six passes give three shots per side.
            bool isLeft = i % 2 == 0;

            armAnimator.SetBool("LeftArm_Attack", isLeft);
            armAnimator.SetBool("RightArm_Attack", !isLeft);

            bullet.listWave[isLeft ? 0 : 1].Shot();
            yield return new WaitForSeconds(timeDelayBetweenElectric);
        }

        yield return null;
        yield return new WaitForSeconds(1.5f);
        // Both attack flags are lowered only after the final 1.5 s pause, just before the state is
        // handed back.
        armAnimator.SetBool("LeftArm_Attack", false);
        armAnimator.SetBool("RightArm_Attack", false);
        _controller.FinishAttackState();
    }
    #endregion
}
