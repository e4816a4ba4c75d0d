/*
 * Boss part that drives its own state machine and takes damage through its own HP rules. Awake
 * hands the FSM this object, and InitPartEnemy later caches the multi-bullet controller, the
 * owning tank boss and resets the alternation flag. Each UpdateEnemy runs the base update and then
 * ticks the current FSM state. States call AlternateState to swap between state ids 1 and 2. HP
 * deducts damage, keeps DPS sources from stacking, scales the health bar and runs the death
 * sequence at zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossSmallController : PartEnemy
{
    public MultiBulletController muiltiBulletController;
    public BigbossTankZone9 bossTankZone9;
    public List<Transform> listTransGunCluster;
    public MoveLineAction move;
    public FSMBoss fsm;
    /// <summary>
    /// True means the next AlternateState call enters state 1; false means it enters state 2.
    /// </summary>
    private bool isChangeState;

    void Awake()
    {
        // Runs in Awake so the state actions can cast this object in their Init; the tank boss
        // reference they read later is only set in InitPartEnemy.
        fsm.Init(this);
    }
    public override void InitPartEnemy(EnemyController enemy){
        base.InitPartEnemy(enemy);
        this.muiltiBulletController = (MultiBulletController)bulletController;
        this.bossTankZone9 = (BigbossTankZone9)enemy;
        // Resetting to true makes the first AlternateState after setup go to state 1.
        isChangeState = true;
    }

    /// <summary>
    /// A strict alternation between states 1 and 2.
    /// </summary>
    public void AlternateState(){
        if(isChangeState){
            fsm.ChangeToStateId(1);
            isChangeState = false;
        }
        else{
            fsm.ChangeToStateId(2);
            isChangeState = true;
        }
    }

    public override void UpdateEnemy(Vector3 dir){
        base.UpdateEnemy(dir);
        fsm.UpdateState();
    }
    public override void RotationToShip()
    {}

    protected override void Shoot()
    {}

    public override void FXExploision(){
        Singleton<GameController>.Instance.poolController.SpawnFXExloision(transform.position, SkyForce.TypeEffectExploision.EffectE_xploision_Enemy_Sky3);
        EventManager.Instance.Raise(new EventShakingCamera());
    }

    public override void HP(float atk, bool _isDamagePerSecond = false, object obj = null)
    {
        // A part already at or below zero health ignores every further hit.
        if (hp <= 0)
            return;
        if (_isDamagePerSecond)
        {
            if (obj == null) { Debug.LogError("Bug DPS roi"); return; }
            for (int i = 0; i < listOjbDPS.Length; i++)
            {
                // A source already held in a slot makes the whole hit return early, so the same
                // damage-per-second object deals no further damage while it stays listed.
                if (obj.Equals(listOjbDPS[i]))
                {
                    return;
                }
            }
            // The source takes the first free slot; if every slot is taken it is not recorded, but
            // the damage below is still applied.
            for (int i = 0; i < listOjbDPS.Length; i++)
            {
                if (!isDamagePerSecond[i])
                {
                    listOjbDPS[i] = obj;
                    isDamagePerSecond[i] = true;
                    break;
                }
            }
        }
        hp -= atk;
        if (!g_Hp.activeSelf)
        {
            g_Hp.SetActive(true);
        }
        if (hp <= 0)
        {
            // Death sequence: explosion and camera shake, the part's death handling, blocking
            // further battle, the destroy sound, then hiding the bar.
            FXExploision(); Die(); isDie = true; SetBreakBattle(true);
            scaleHp.x = 0;
            PlaySoundDestroy();
            if (g_Hp.activeSelf)
            {
                g_Hp.SetActive(false);
            }
            // Tells the owning battleship that this gun is gone so it can refresh its gun list.
            battleShipEnemy.UpdateListGun(this);
        }
        else{
            scaleHp.x = hp / hpMax;
            // Keeps a living part's bar visible: with hp 5 and hpMax 100 the ratio 0.05 is raised
            // to 0.1.
            if (scaleHp.x < 0.1f && scaleHp.x > 0)
            {
                scaleHp.x = 0.1f;
            }
        }
        progressHp.localScale = scaleHp;
    }
}
