/*
 * Enemy bullet that, timeBeforeSpawn seconds after Init, replaces itself with a pooled child
 * bullet at its position. The child gets the same MiniBoss2Z11Controller and scales to 1 over 0.1
 * s, and this bullet goes back to the pool.
 */
using UnityEngine;
using DG.Tweening;

public class MB2Z11BulletFireBall : UbhBullet
{
    private MiniBoss2Z11Controller _controller;
    [SerializeField, Range(0, 1)]
    private float damagePercent;
    [SerializeField]
    private float timeBeforeSpawn;
    [SerializeField]
    private GameObject prfChildBullet;

    private float counter;
    private bool isStartCounting;

    public override void Init(Object charracter)
    {
        base.Init(charracter);
        // The cast throws if the owner passed to Init is not a MiniBoss2Z11Controller.
        _controller = (MiniBoss2Z11Controller)charracter;
        atk = damagePercent * Singleton<GameController>.Instance.shipController.maxHp;
        isEnemyBullet = true;
        isStartCounting = true;
        counter = 0f;
    }

    public override void UpdateMove()
    {
        base.UpdateMove();
        if (isStartCounting)
        {
            counter += Time.deltaTime;
            if (counter >= timeBeforeSpawn)
            {
                // Clearing the flag makes the swap happen once per Init.
                isStartCounting = false;
                counter = 0f;
                SpawnChildBullet();
            }
        }
    }

    private void SpawnChildBullet()
    {
        var shotObj = UbhSingletonMonoBehavior<UbhObjectPool>.instance.GetBullet(prfChildBullet, transform.position, Quaternion.identity);
        if (shotObj != null)
        {
            shotObj.Init(_controller);
            shotObj.transform.DOScale(1, 0.1f);
        }

        // This runs even when the pool returned no child, so the bullet still leaves play.
        UbhSingletonMonoBehavior<UbhObjectPool>.instance.ReleaseBullet(this);
    }
}
