using SkyForce.Singleton;
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// 1. Hien thu laser
/// 2. Ban trong thoi gian nhat dinh ()
/// 3. Khong co thi se o dinh cua enemy
/// </summary>
public class CrabGunLazeEyes : FSMActionBoss
{
    private BossCrabController _controller;
    [Header("====== Attack EYES Laser =====")]
    [SerializeField] float moveSpeed;

    //==========BOSS=============
    /// <summary>
    /// TIME_ATTACK
    /// </summary>
    [SerializeField] float TIME_ACTION;
    [Range(0, 1)]
    public float damagePerSecond;
    public CrabLaserDamage[] lasers;
    private bool isActiveLaser;
    private float damage;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BossCrabController)enemy;
        // A fraction of the ship's max HP, shared by every eye laser and applied once per trigger
        // entry.
        damage = damagePerSecond * GameController.Instance.shipController.maxHp;
        lasers.ToList().ForEach(x => x.Init(damage));
    }

    public override void OnEnter()
    {
        base.OnEnter();

        ShowLaser(true);
        // The boss wanders at moveSpeed while the lasers are on. Speed 1 is restored before the
        // state change.
        _controller.ChangeMoveRandomSpeed(moveSpeed);

        // The lasers stay on for TIME_ACTION seconds.
        StartCoroutine(IEChangeState());
    }

    private IEnumerator IEChangeState()
    {
        yield return new WaitForSeconds(TIME_ACTION);
        _controller.ChangeMoveRandomSpeed(1f);

        ChangeActionState();
        ShowLaser(false);
    }

    private void ShowLaser(bool isShow)
    {
        isActiveLaser = isShow;
        lasers.ToList().ForEach(x => x.gameObject.SetActive(isShow));
    }

    /// <summary>
    /// Co the player se tranh duoc  vi enemy se giu nguyen transform laser o vi tri dinh dau tien
    /// </summary>
    private void ChangeActionState()
    {
        _controller.ChangeStateAttack();
    }
}
