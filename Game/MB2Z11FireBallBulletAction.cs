/*
 * After 0.5 s, fires wave 14 six times 0.3 s apart with the argument alternating true, false, true
 * and so on. It then waits 1.5 s, resets the layer-1 parameter and hands back, for 0.5 + 1.8 + 1.5
 * = 3.8 s in all. listWave[14] must be a WaveBulletRandomAimingCenterScreen for the cast.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

public class MB2Z11FireBallBulletAction : FSMActionBoss
{
    private MiniBoss2Z11Controller _controller;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (MiniBoss2Z11Controller)enemy;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        StartCoroutine(IEAttack());
    }

    private IEnumerator IEAttack()
    {
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < 6; i++)
        {
            ((WaveBulletRandomAimingCenterScreen)_controller._bulletController.listWave[14]).Shoot(i % 2 == 0);
            yield return new WaitForSeconds(0.3f);
        }
        yield return new WaitForSeconds(1.5f);
        _controller._animator.SetInteger("Layer1_Param", -1);
        _controller.ChangeAttackState();
    }
}
