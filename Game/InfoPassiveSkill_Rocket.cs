using UnityEngine;

/// <summary>
/// Every timeRocket seconds a rocket strikes the nearest enemy open to hits for info damage.
/// </summary>
public class InfoPassiveSkill_Rocket : BaseInfoPassiveSkill
{
    public float timeRocket = 2f;
    private float tmpTime;

    public override void ActiveSkill()
    {
        if (info <= 0) return;
        tmpTime += Time.deltaTime;
        if (tmpTime < timeRocket) return;
        EnemyController target = null;
        float min = float.MaxValue;
        foreach (EnemyController enemy in Singleton<GameController>.Instance.listEnemy)
        {
            float distance = Vector3.Distance(transform.position, enemy.transform.position);
            // Like a bullet, a rocket only strikes a body open to hits (a boss's shut hull is not).
            Collider2D body = enemy.GetComponent<Collider2D>();
            if (!enemy.isDie && body != null && body.enabled && Helper.CheckPosInScreen(enemy.transform.position) && distance < min)
            {
                min = distance;
                target = enemy;
            }
        }
        if (target != null)
        {
            tmpTime = 0;
            target.CollisionBomb(info);
        }
    }
}
