using UnityEngine;

/// <summary>
/// Every timeRocket seconds a rocket strikes the nearest enemy for info damage.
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
            if (!enemy.isDie && Helper.CheckPosInScreen(enemy.transform.position) && distance < min)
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
