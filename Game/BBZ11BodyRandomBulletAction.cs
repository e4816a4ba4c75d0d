/*
 * Boss attack state that fires from half of the boss's gun parts, all even or all odd indices,
 * raising animator layer 1 on them, then after two seconds lowers that layer on every gun and ends
 * the attack.
 */
using System.Collections;
using System.Collections.Generic;
using FSM_Boss_Action;
using UnityEngine;

public class BBZ11BodyRandomBulletAction : FSMActionBoss
{
    private BigBossZone11Controller _controller;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BigBossZone11Controller)enemy;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        if (Singleton<GameController>.Instance.isActionIngame)
            if (gameObject.activeInHierarchy)
                StartCoroutine(IEAttack());
    }

    private IEnumerator IEAttack()
    {
        // 0 selects guns at even indices and 1 those at odd ones; with four guns and rd = 1, guns
        // 1 and 3 fire.
        int rd = Random.Range(0, 2);
        var listGunParts = _controller.GetAllGunPart();
        for (var i = 0; i < listGunParts.Count; i++)
            if (i % 2 == rd)
            {
                listGunParts[i].GetAnimator().SetLayerWeight(1, 1f);
                var multiBullet = (MultiBulletController)listGunParts[i].bulletController;
                // Each chosen gun's bulletController must be a MultiBulletController with at least
                // six waves.
                for (var j = 0; j < 6; j++) multiBullet.listWave[j].Shot();
            }

        yield return new WaitForSeconds(2f);
        listGunParts.ForEach(x => { x.GetAnimator().SetLayerWeight(1, 0f); });

        _controller.FinishAttackState();
    }
}
