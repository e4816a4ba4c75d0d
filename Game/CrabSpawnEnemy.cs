/*
 * Spawn state: for TIME_ACTION seconds it spawns a mini crab at tranSpawnMiniCrab about every
 * timeDeltaSpawn seconds, each sent toward a random spot on the left or right side, then returns
 * to attack selection. Mini crab damage is a share of the ship's max HP, set once in Init.
 */
using SkyForce;
using SkyForce.Singleton;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

public class CrabSpawnEnemy : FSMActionBoss
{
    private BossCrabController _controller;

    //==========BOSS=============
    /// <summary>
    /// TIME_ATTACK
    /// </summary>
    [SerializeField] float TIME_ACTION;
    [SerializeField] [Range(0, 1)] float timeDeltaSpawn;
    [Range(0, 1)]
    [SerializeField] float damageMiniCrabOnPlayer;
    [SerializeField] Transform tranSpawnMiniCrab;
    private bool isSpawning;
    private float timer, timeCached;
    private float damage;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BossCrabController)enemy;
        // With damageMiniCrabOnPlayer 0.1 and max HP 1000, each mini crab gets 100.
        damage = damageMiniCrabOnPlayer * GameController.Instance.shipController.maxHp;
    }

    public override void OnEnter()
    {
        base.OnEnter();

        isSpawning = true;
        // Both clocks start at Time.time; timer then grows by deltaTime, so it tracks Time.time
        // closely.
        timer = Time.time;
        timeCached = Time.time;

        StartCoroutine(IEChangeState());
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        if (isSpawning)
        {
            timer += Time.deltaTime;
            // With timeDeltaSpawn 0.5, the first spawn comes just after 0.5 s and the next about
            // 0.5 s later.
            if (timer > timeCached + timeDeltaSpawn)
            {
                timeCached = Time.time;
                SpawnMiniCrab();
            }
        }
    }

    public override void OnExit()
    {
        base.OnExit();
    }

    private IEnumerator IEChangeState()
    {
        yield return new WaitForSeconds(TIME_ACTION);

        _controller.ChangeStateAttack();
        _controller.animator.SetTrigger("Pincer_Finish_Spawn");
        isSpawning = false;
    }

    void SpawnMiniCrab()
    {
        Vector3 randomPos = GetRandomStartPosition();
        EnemyController enemy = GameController.Instance.poolController.SpawnEnemy(TypeEnemy.MiniCrab, tranSpawnMiniCrab.position);
        MiniCrabController miniCrab = (MiniCrabController)enemy;

        miniCrab.InitInfor(_controller.infoWave);
        miniCrab.Setup(damage);
        miniCrab.InitMove(randomPos);
        GameController.Instance.listEnemy.Add(miniCrab);
    }

    Vector3 GetRandomStartPosition()
    {
        Vector3 randomPos = Vector3.zero;
        // Integer Random.Range excludes the upper bound, so the side is 0 or 1, evenly.
        int index = Random.Range(0, 2); // 0 hoac 1
        if (index == 0)
        {
            // Left side: x runs from two units inside the left edge to -2; the right case mirrors
            // this, leaving a 4-unit gap around the centre.
            randomPos.x = Random.Range(GameManager.Instance.tranSideLeft.position.x + 2, -2);
        }
        else
        {
            randomPos.x = Random.Range(2, GameManager.Instance.tranSideRight.position.x - 2);
        }
        randomPos.y = Random.Range(1.5f, GameManager.Instance.tranSideTop.position.y - 2);
        return randomPos;
    }
}
