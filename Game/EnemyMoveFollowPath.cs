using UnityEngine;

/// <summary>
/// An enemy that flies its wave's path (its SplineAnimatorChangePath moves it) and fires as it goes.
/// </summary>
public class EnemyMoveFollowPath : EnemyController
{
    public override void InitInfor(InfoWave infoWave)
    {
        base.InitInfor(infoWave);
        PoolBullet();
    }
}
