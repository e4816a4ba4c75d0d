using System.Collections;
using UnityEngine;

/// <summary>
/// An attack of the zone 9 tank's hands (hand states 0 to 2): each hand still standing fires its strip,
/// its bullets following the ship, or its rocket; the next attack is drawn after timeAction.
/// </summary>
public class TankHandGunAction : FSMActionBoss
{
    public enum Gun { Strip, FollowShip, Rocket }

    public Gun gun;
    [SerializeField] private float timeAction = 3f;
    private BigbossTankZone9 _controller;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BigbossTankZone9)enemy;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        StartCoroutine(ChangeState());
        Shoot(_controller.handBossLeft);
        Shoot(_controller.handBossRight);
    }

    private void Shoot(HandBossAttack hand)
    {
        if (hand.isDie) return;
        switch (gun)
        {
            case Gun.Strip:
                hand.GunStrip();
                break;
            case Gun.FollowShip:
                hand.GunBulletFollowShip();
                break;
            case Gun.Rocket:
                hand.GunRocket();
                break;
        }
    }

    private IEnumerator ChangeState()
    {
        yield return new WaitForSeconds(timeAction);
        _controller.ChangeStateHandBoss();
    }
}
