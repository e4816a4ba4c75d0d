/*
 * For TIME_ATTACK seconds, shows every laser and runs the controller at move speed ratio 2. It
 * then restores ratio 1, hides the lasers, resets the layer-1 parameter and asks for the next
 * attack. Each laser's damage is set once in Init as damagePercent of the ship's maxHp.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using DG.Tweening;

public class MB2Z11ParallelLaserAction : FSMActionBoss
{
    private MiniBoss2Z11Controller _controller;

    [SerializeField]
    private float TIME_ATTACK;
    [Range(0f, 1f)]
    [SerializeField]
    private float damagePercent;
    [SerializeField]
    private BossEnemyLaserDamage[] lasers;

    private float damage;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (MiniBoss2Z11Controller)enemy;
        damage = damagePercent * Singleton<GameController>.Instance.shipController.maxHp;
        lasers.ToList().ForEach(x => x.Init(damage));
    }

    public override void OnEnter()
    {
        base.OnEnter();

        StartCoroutine(IEAttack());
    }

    private IEnumerator IEAttack()
    {
        ShowLasers(true);
        _controller.ChangeMoveSpeedRatio(2);
        yield return new WaitForSeconds(TIME_ATTACK);
        _controller.ChangeMoveSpeedRatio(1);
        ShowLasers(false);
        _controller._animator.SetInteger("Layer1_Param", -1);
        _controller.ChangeAttackState();
    }

    private void ShowLasers(bool isShow)
    {
        lasers.ToList().ForEach(x =>
        {
            x.gameObject.SetActive(isShow);
            // On show, the beam's Y scale tweens to 1 over 0.1 s. On hide, the object is
            // deactivated in the same step that the shrink starts.
            x.transform.DOScaleY(isShow ? 1f : 0f, 0.1f);
        });
    }
}
