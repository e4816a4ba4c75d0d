/*
 * Drives a multi-part tank boss whose body and hands each run their own state machine. Each frame
 * it moves toward a random target, shoots, updates both state machines and advances the bullets
 * stored in its two bullet lists. Body and hand states are drawn from bags, so every id is used
 * once before any repeats. As parts are destroyed, UpdateListGun locks the state machines into
 * fixed states. Once both locks are set, the next completed move releases the head part and sends
 * the tank below the bottom edge of the screen. InitInfor expects listGuns to hold the body, left
 * hand, right hand and head at indices 0 to 3.
 */
using System.Collections.Generic;
using UnityEngine;

public class BigbossTankZone9 : BattleShip
{
    public FSMBoss fsmBodyBoss;
    public FSMBoss fsmHandBoss;
    public MoveLineAction moveLine;
    public bool isStartMove;
    private Vector3 target;

    public BulletMoveRandom prefabBulletMoveRandom;
    public BulletMoveTarget prefabBulletMoveTarget;
    public BodyBoss bodyBoss { get; set; }
    public HandBossAttack handBossLeft { get; set; }
    public HandBossAttack handBossRight { get; set; }
    public BossSmallController headBoss { get; set; }

    public List<Transform> listTransformGunBulletSingle;
    public List<Transform> listTransformGunBulletCluster;

    private bool isStopChangeStateBody;
    private bool isStopChangeStateHand;
    public Animator animatorController;
    public DataExplosion explosion;

    private bool isHeadBossAttack;
    private bool isBodyEnd;

    /// <summary>
    /// listState holds every body state id, and listTmpState holds the ids not yet drawn in the
    /// current cycle.
    /// </summary>
    private List<int> listState = new List<int>() { 1, 2, 3, 4 };
    private List<int> listTmpState = new List<int>() { 1, 2, 3, 4 };

    /// <summary>
    /// These are the hand counterparts of the body state bags, with ids 0 to 2.
    /// </summary>
    private List<int> listStateHand = new List<int>() { 0, 1, 2};
    private List<int> listTmpStateHand = new List<int>() { 0, 1, 2 };

    public List<BulletMoveRandom> listBulletsMoveRandom = new List<BulletMoveRandom>();
    public List<BulletMoveTarget> listBulletsMoveTarget = new List<BulletMoveTarget>();

    public int indexLayerBody = 2;
    public int indexLayerGunLeft1 = 3;
    public int indexLayerGunLeft2 = 4;
    public int indexLayerGunRight1 = 5;
    public int indexLayerGunRight2 = 6;

    private void Awake()
    {
        fsmBodyBoss.Init(this);
        fsmHandBoss.Init(this);
    }

    public override void InitInfor(InfoWave infoWave)
    {
        base.InitInfor(infoWave);
        fsmBodyBoss.StartState(0);
        isStartMove = false;
        // Picks the first random destination and prepares moveLine for it.
        OnCompletedMove();

        bodyBoss = (BodyBoss)listGuns[0];
        handBossLeft = (HandBossAttack)listGuns[1];
        handBossRight = (HandBossAttack)listGuns[2];
        headBoss = (BossSmallController)listGuns[3];
        headBoss.gameObject.SetActive(false);
        isStopChangeStateBody = false;
        isStopChangeStateHand = false;
        ActiveCollider(false);

        ActiveAllBox(false);
        explosion.Init();

        isHeadBossAttack = false;
        isBodyEnd = false;
    }

    public override void UpdateEnemy(Vector3 dir)
    {
        MoveTank();
        DamagePerSecond();

        if (isCheckEnemyShoot())
        {
            Shoot();
        }
        fsmBodyBoss.UpdateState();
        fsmHandBoss.UpdateState();

        for (int i = 0; i < listBulletsMoveTarget.Count; i++)
        {
            listBulletsMoveTarget[i].UpdateMove();
        }

        for (int i = 0; i < listBulletsMoveRandom.Count; i++)
        {
            listBulletsMoveRandom[i].UpdateMove();
        }
    }

    private void MoveTank()
    {
        // isStartMove is cleared in InitInfor and not set here, so the tank only moves once other
        // code sets it.
        if (isStartMove)
        {
            // After the head is released, the tank descends at a fixed speed of 0.6 instead of
            // moveSpeed.
            if (isHeadBossAttack)
            {
                moveLine.MoveToTargetWithSpeed(transform, target, 0.6f,
                    () => { OnCompletedMove(); });
            }
            else
            {
                moveLine.MoveToTargetWithSpeed(transform, target, moveSpeed,
                    () => { OnCompletedMove(); });
            }
        }
    }

    private void OnCompletedMove()
    {
        // Once the final descent has started, reaching the target starts no new move.
        if (isBodyEnd)
            return;

        // Both flags are set only after UpdateListGun has locked the body and the hands.
        if (isStopChangeStateBody && isStopChangeStateHand == true)
        {
            headBoss.gameObject.SetActive(true);
            // The head is detached so it stays in the scene while the tank leaves.
            headBoss.transform.parent = null;
            headBoss.fsm.StartState(0);
            animatorController.SetTrigger("dead");
            animatorController.SetLayerWeight(1, 0);

            isHeadBossAttack = true;
            // The target is x 0, five units below the bottom edge.
            target = Vector3.zero;
            target.y = Singleton<GameManager>.Instance.tranSideBottom.position.y - 5;
            moveLine.SetupBeforMove();

            isBodyEnd = true;
            return;
        }

        target = GetDestination();
        moveLine.SetupBeforMove();
    }

    private Vector3 GetDestination()
    {
        Vector3 target = Vector3.zero;

        // Picks a point on the opposite half of the screen. For example, with the left edge at -8,
        // a tank at x 2 gets an x between -7 and 0. The y is between 3 and the top edge minus 1.5.
        if (transform.position.x >= 0)
        {
            target.x = Random.Range(Singleton<GameManager>.Instance.tranSideLeft.position.x + 1, 0);
        }
        else
        {
            target.x = Random.Range(1, Singleton<GameManager>.Instance.tranSideRight.position.x - 1);
        }
        target.y = Random.Range(3, Singleton<GameManager>.Instance.tranSideTop.position.y - 1.5f);
        return target;
    }

    public void ChangeRandomState()
    {
        if (isStopChangeStateBody) return;

        if (listTmpState.Count == 0)
        {
            for (int i = 0; i < listState.Count; i++)
            {
                listTmpState.Add(listState[i]);
            }
        }

        // For example, if the bag is {2, 4} and index 1 is drawn, state 4 starts and the bag
        // becomes {2}. After 2 is drawn, the bag refills to {1, 2, 3, 4}.
        int index = Random.Range(0, listTmpState.Count);
        int id = listTmpState[index];
        fsmBodyBoss.ChangeToStateId(id);
        listTmpState.Remove(id);
    }

    public void ChangeStateHandBoss()
    {
        if (isStopChangeStateHand) return;

        if (listTmpStateHand.Count == 0)
        {
            for (int i = 0; i < listStateHand.Count; i++)
            {
                listTmpStateHand.Add(listStateHand[i]);
            }
        }

        int index = Random.Range(0, listTmpStateHand.Count);
        int id = listTmpStateHand[index];
        fsmHandBoss.ChangeToStateId(id);
        listTmpStateHand.Remove(id);
    }

    public override void UpdateListGun(PartEnemy gun)
    {
        base.UpdateListGun(gun);

        // When one part remains, both state machines are locked into their final states. The tank
        // then heads for the origin at speed 2.
        if (countGuns == 1)
        {
            isStopChangeStateHand = true;
            isStopChangeStateBody = true;
            fsmBodyBoss.ChangeToStateId(6);
            fsmHandBoss.ChangeToStateId(4);

            moveSpeed = 2;
            target = Vector3.zero; 
            moveLine.SetupBeforMove();
        }

        // If only the body is dead, the body is locked while the hands keep cycling states.
        if (bodyBoss.isDie)
        {
            isStopChangeStateBody = true;
            fsmBodyBoss.ChangeToStateId(6);
        }

        // With no parts left, the tank takes 10 damage on its own hit points.
        if (countGuns <= 0)
        {
            HP(10, false, null);
        }
    }

    public void ActiveAllBox(bool isActive)
    {
        for (int i = 0; i < listGuns.Count; i++)
        {
            listGuns[i].ActiveBoxCollider(isActive);
        }
    }

    /// <summary>
    /// Shooting follows the game controller's in-action flag.
    /// </summary>
    public bool IsShoot()
    {
        return Singleton<GameController>.Instance.isActionIngame;
    }

    /// <summary>
    /// Awards score and coins and plays the destroy sound. The kill mission counts this tank only
    /// if it was not spawned by another enemy.
    /// </summary>
    protected override void Die()
    {
        isDie = true;
        Singleton<GameController>.Instance.uiController.topUIPanel.ShowScore(score);
        Singleton<GameController>.Instance.AddCoin(coin);
        PlaySoundDestroy();

        if (!isSpawnByEnemy)
        {
            Singleton<GameController>.Instance.data.numEnemyDie++;
            Singleton<GameController>.Instance.uiController.uiMissionIngame.ShowMission(TypeUIMission.Kill_All_Enemy, Singleton<GameController>.Instance.data.numEnemyDie);
        }
        Singleton<GameController>.Instance.RemoveEnemy(this, false);
    }

    public override void FXExploision()
    {
        explosion.ActiveExplosion();
    }
}
