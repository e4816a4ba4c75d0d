/*
 * Boss attack state that fires twelve wave emitters in timed bursts and then hands control back
 * through FinishAttackState.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class BBZ11HeadSliceWaveAction : FSMActionBoss
{
    private BigBossZone11Controller _controller;
    
    #region TRIGGER
    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = enemy as BigBossZone11Controller;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        if (Singleton<GameController>.Instance.isActionIngame && this.gameObject.activeInHierarchy)
        {
            StartCoroutine(IEAttack());
        }
    }
    #endregion TRIGGER


    IEnumerator IEAttack()
    {
        // Pauses of 0.3 s follow shots 2, 4, 5, 8 and 10, so the waves leave in groups 0–2, 3–4,
        // 5, 6–8, 9–10 and 11; listWave needs at least twelve entries.
        for (int i = 0; i < 12; i++)
        {
            _controller._bulletController.listWave[i].Shot();
            if (i == 2 || i == 4 || i == 5 || i == 8 || i == 10) // Wait 
                yield return new WaitForSeconds(0.3f);
        }
        yield return new WaitForSeconds(0.2f);
        _controller.FinishAttackState();
    }
}
