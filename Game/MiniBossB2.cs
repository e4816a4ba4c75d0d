/*
 * A mini boss that descends from its spawn until it passes a random height below the top edge,
 * then arms its guns and starts shooting. Its death spawns a battle break piece and clears bullets
 * that are still appearing.
 */
using UnityEngine;
using SkyForce;

public class MiniBossB2 : BattleShip
{
    Vector3 posTarget;
    bool isStart;
    [SerializeField] float offsetY = 3.5f;

    public override void InitInfor(InfoWave infoWave)
    {
        base.InitInfor(infoWave);

        posTarget = GameManager.Instance.tranSideTop.position;
        // The serialized offsetY is replaced on each init with a value from 3 to 5, so a top
        // marker at y 6 gives a stop height between 1 and 3.
        offsetY = UnityEngine.Random.Range(3.0f, 5.0f);
        posTarget.y -= offsetY;

        //Config usage and deactive those gun
        ActiveColliderGun(false);

        isStart = false;
    }

    protected override void Move(Vector3 dir)
    {
        if (transform.position.y < posTarget.y)
        {
            // isStart makes the gun colliders switch on only once, when the boss first passes
            // below the target.
            if (!isStart)
            {
                isStart = true;

                //Config usage and active those gun
                ActiveColliderGun(true);
            }
        }
        else
        {
            // Translate defaults to local space, so the descent follows the boss's own down axis.
            transform.Translate(Vector3.down * moveSpeed * Time.deltaTime);
        }
    }

    protected override void Shoot()
    {
        if (isStart)
        {
            base.Shoot();
        }
    }

    void ActiveColliderGun(bool isActive)
    {
        for (int i = 0; i < countGuns; i++)
        {
            listGuns[i].ActiveBoxCollider(isActive);
        }
    }

    protected override void Die()
    {
        base.Die();
        BattleBreakeMove battleBreakeMove = GameController.Instance.poolController.SpawnBattleBreak(TypeBattleBreak.Battle_MiniBoss, this.transform.position, this.transform.eulerAngles);
        GameController.Instance.AddBattleBreakMove(battleBreakeMove);
        UbhBulletManager.instance.RemoveAllBulletAppear();
    }

    protected override void PlaySoundDestroy()
    {
        SoundManager.Instance.PlayFxSound(Helper.Sound_Battle_Explosion);
    }
}
