/*
 * A piece of the zone-11 dragon boss, tagged with a DragonPartType. It reaches its owning
 * controller after InitInfor, exposes its gun animator, can explode and remove itself, and asks
 * the controller whether it is on screen.
 */
using UnityEngine.Events;
using UnityEngine;

public class BigBossZone11Part : PartEnemy
{
    public enum DragonPartType
    {
        Head,
        Arm,
        Body,
        BodyGun,
        Tail,

        FakeBody,
        FakeStraightBody,
        FakeStraightTail,
        FakeDragon,
    }

    #region === Override ===

    protected BigBossZone11Controller _controller;
    public DragonPartType partType;
    public DataExplosion explosion;

    #endregion

    #region === Public ===

    public override void InitInfor(InfoWave infoWave)
    {
        base.InitInfor(infoWave);

        // Init controller
        _controller = (BigBossZone11Controller)battleShipEnemy;
    }

    public Animator GetAnimator()
    {
        return animatorGun;
    }

    public virtual void DieAndHide()
    {
        if (explosion != null)
        {
            explosion.ActiveExplosion();
            EventManager.Instance.Raise(new EventShakingCamera());
        }

        // The part is removed from GameController through a delayed Helper.StartAction call
        // whether or not an explosion is set; the camera only shakes when one is.
        StartCoroutine(Helper.StartAction(()=> {
            Singleton<GameController>.Instance.RemoveEnemy(this, true);
        }, 2));
    }

    public bool IsInScreen(float padding = 1f)
    {
        return _controller.CheckInScreen(this.transform, padding);
    }

    #endregion
}
