/*
 * Boss state action that only stores its enemy, cast to BigbossTankZone9, and adds no behaviour of
 * its own.
 */
using UnityEngine;


public class BigBossDie : FSMActionBoss
{
    private BigbossTankZone9 _controller;
    private Vector3 target;
    public override void Init(EnemyController enemy){
        base.Init(enemy);
        _controller = (BigbossTankZone9)enemy;
    }
}
