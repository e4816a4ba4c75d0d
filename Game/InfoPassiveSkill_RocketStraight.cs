using UnityEngine;

/// <summary>
/// Every timeRocket seconds a rocket flies straight ahead and strikes the nearest enemy in the
/// ship's column for info damage.
/// </summary>
public class InfoPassiveSkill_RocketStraight : BaseInfoPassiveSkill
{
    public float timeRocket = 2f;
    public float widthColumn = 1f;
    private float tmpTime;

    public override void ActiveSkill()
    {
        if (info <= 0) return;
        tmpTime += Time.deltaTime;
        if (tmpTime < timeRocket) return;
        EnemyController target = null;
        foreach (EnemyController enemy in Singleton<GameController>.Instance.listEnemy)
        {
            Vector3 pos = enemy.transform.position;
            if (!enemy.isDie && pos.y > transform.position.y && Mathf.Abs(pos.x - transform.position.x) <= widthColumn
                && Helper.CheckPosInScreen(pos) && (target == null || pos.y < target.transform.position.y))
            {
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
