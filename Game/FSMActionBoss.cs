using UnityEngine;

/// <summary>
/// A state of a boss's FSMBoss: set up once for its boss, then entered, run each frame and exited.
/// A state that fires bullets does it as a shot of its own.
/// </summary>
public class FSMActionBoss : UbhBaseShot
{
    protected EnemyController enemyController;

    public virtual void Init(EnemyController enemy)
    {
        enemyController = enemy;
    }

    public virtual void OnEnter()
    {
    }

    public virtual void OnUpdate()
    {
    }

    public virtual void OnExit()
    {
    }

    public override void Shot()
    {
    }
}
