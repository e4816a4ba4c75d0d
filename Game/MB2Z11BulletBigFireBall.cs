/*
 * Enemy bullet whose damage is a fraction of the player ship's max HP; once timeAutoDestroy
 * seconds have passed since Init, it also slides down 2 units per second every frame.
 */
using UnityEngine;

public class MB2Z11BulletBigFireBall : UbhBullet
{
    [SerializeField] private float damagePercent;
    [SerializeField] private float timeAutoDestroy;

    private bool isCounting;
    private float counter;

    public override void Init(Object charracter)
    {
        base.Init(charracter);
        isEnemyBullet = true;
        // For example, damagePercent 0.2 with maxHp 500 gives atk 100.
        atk = damagePercent * Singleton<GameController>.Instance.shipController.maxHp;
        isCounting = true;
        counter = 0;
    }

    public override void UpdateMove()
    {
        base.UpdateMove();
        if (isCounting)
        {
            counter += Time.deltaTime;
            if (counter >= timeAutoDestroy)
            {
                transform.Translate(Vector3.down * Time.deltaTime * 2);
            }
        }
    }
}
