using System;

/// <summary>
/// The enemies' tuning shared by every level: how long a rocket homes, how often a beam or a trap
/// hurts, and the reach of lasers and of an exploding enemy.
/// </summary>
[Serializable]
public class EnemyConfig
{
    public float timeFollowRocketTank = 1.5f;
    public float timeDamPersecond = 0.5f;
    public float distanceDamLazeL = 0.5f;
    public float radiusCollisionEnemyL = 1.5f;
}
