/*
 * Boss attack in which two fake dragon segments, a straight body and a straight tail, slide in
 * from one side, fire alongside the real boss's guns and slide out again. It is driven by the
 * controller's OnShurikenAction callback, subscribed in Init, not by OnEnter, and the bool picks
 * the side. The fakes are built from a prefab on first use, kept in fields and reused. Each run
 * ends by hiding them and calling FinishAttackState.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using FSM_Boss_Action;
using ComponentExtentions;
using UnityEngine;

public class BBZ11BodyShurikenAction : FSMActionBoss
{
    private BigBossZone11Controller _controller;
    [SerializeField] private float TIME_ATTACK;
    [SerializeField] private GameObject prfFakeDragon;
    private BigBossZone11FakeDragon _straightBody;
    private BigBossZone11FakeDragon _straightTail;
    private BigBossZone11FakeDragon _fakeDragon;
    /// <summary>
    /// +1 for the left side and -1 for the right; every x taken from the position tables is
    /// multiplied by it, so the right-side path mirrors the left one.
    /// </summary>
    private int sideSign;

    /// <summary>
    /// In all three tables index 0 belongs to the straight body and index 1 to the straight tail.
    /// </summary>
    private readonly List<Vector3> startPositions = new List<Vector3>
    {
        new Vector3(5f, 1.3f, 0f),
        new Vector3(18f, -1f, 0f)
    };

    private readonly List<Vector3> desPostions = new List<Vector3>
    {
        new Vector3(-6f, 1.3f, 0f),
        new Vector3(9f, -1f, 0f)
    };

    /// <summary>
    /// On the left side the body ends at x = -18, while the tail returns to x = 18, where it
    /// started.
    /// </summary>
    private readonly List<Vector3> finishPostions = new List<Vector3>
    {
        new Vector3(-18f, 1.3f, 0f),
        new Vector3(18f, -1f, 0f)
    };

    private Tweener tweener;
    private bool isPauseGame;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BigBossZone11Controller)enemy;
        // Clearing first keeps a repeated Init from subscribing this handler twice, and drops any
        // other subscriber.
        _controller.OnShurikenAction = null;
        _controller.OnShurikenAction += OnShurikenAction;
    }

    public override void OnEnter()
    {
        base.OnEnter();
    }

    /// <summary>
    /// Waits until the game FSM's current state is the in-game state, then ends the attack.
    /// </summary>
    public IEnumerator IEWaitingResumeGame()
    {
        yield return new WaitUntil(() =>
            Singleton<GameController>.Instance.fsmController.GameFSM.currentState ==
            Singleton<GameController>.Instance.fsmController.inGameState);
        _controller.FinishAttackState();
    }

    private void OnShurikenAction(bool isLeft)
    {
        if (Singleton<GameController>.Instance.isActionIngame)
            if (gameObject.activeInHierarchy)
                StartCoroutine(IEShowBodyPart(isLeft));
    }

    private IEnumerator IEShowBodyPart(bool isLeft)
    {
        sideSign = isLeft ? 1 : -1;
        _straightBody = GetFakePart(BigBossZone11Part.DragonPartType.FakeStraightBody);
        _straightTail = GetFakePart(BigBossZone11Part.DragonPartType.FakeStraightTail);
        _straightBody.gameObject.SetActive(true);
        _straightTail.gameObject.SetActive(true);
        // The controller's list then holds exactly these two fakes, tail first.
        _controller.listFakeDragons.Clear();
        _controller.listFakeDragons.Add(_straightTail);
        _controller.listFakeDragons.Add(_straightBody);

        var posStart = startPositions[0];
        posStart.x *= sideSign;
        _straightBody.transform.position = posStart;
        _straightBody.RotateBySide(sideSign);

        posStart = startPositions[1];
        posStart.x *= sideSign;
        _straightTail.transform.position = posStart;
        _straightTail.RotateBySide(-sideSign);

        var posDes = desPostions[0];
        posDes.x *= sideSign;
        // Body and tail move one after the other, each linearly over 0.7 s; on the left the body
        // goes from x = 5 to -6 and the tail from 18 to 9.
        tweener = _straightBody.transform.DOMove(posDes, 0.7f).SetEase(Ease.Linear);
        yield return tweener.WaitForCompletion();

        posDes = desPostions[1];
        posDes.x *= sideSign;
        tweener = _straightTail.transform.DOMove(posDes, 0.7f).SetEase(Ease.Linear);
        yield return tweener.WaitForCompletion();

        yield return new WaitForSeconds(1f);


        var listBodyGun = _controller.GetAllGunPart();
        var listFakeBodyGun = _straightBody.GetAllGunPart();
        var listFakeTailGun = _straightTail.GetAllGunPart();

        // One parity choice applies to all three gun lists: 0 fires even indices, 1 odd ones.
        var rd = Random.Range(0, 2);
        // Two volleys half a second apart, each shooting waves 7 and 8 of every chosen gun, so
        // those controllers must be MultiBulletControllers with at least nine waves.
        for (var i = 0; i < 2; i++)
        {
            for (var j = 0; j < listBodyGun.Count; j++)
                if (j % 2 == rd)
                {
                    ((MultiBulletController)listBodyGun[j].bulletController).listWave[7].Shot();
                    ((MultiBulletController)listBodyGun[j].bulletController).listWave[8].Shot();
                }

            for (var j = 0; j < listFakeBodyGun.Count; j++)
                if (j % 2 == rd)
                {
                    ((MultiBulletController)listFakeBodyGun[j].bulletController).listWave[7].Shot();
                    ((MultiBulletController)listFakeBodyGun[j].bulletController).listWave[8].Shot();
                }

            for (var j = 0; j < listFakeTailGun.Count; j++)
                if (j % 2 == rd)
                {
                    ((MultiBulletController)listFakeTailGun[j].bulletController).listWave[7].Shot();
                    ((MultiBulletController)listFakeTailGun[j].bulletController).listWave[8].Shot();
                }

            yield return new WaitForSeconds(0.5f);
        }

        yield return new WaitForSeconds(1f);

        // The tail leaves first, then the body, each over 0.5 s.
        var posFinish = finishPostions[1];
        posFinish.x *= sideSign;
        tweener = _straightTail.transform.DOMove(posFinish, 0.5f).SetEase(Ease.Linear);
        yield return tweener.WaitForCompletion();
        posFinish = finishPostions[0];
        posFinish.x *= sideSign;
        tweener = _straightBody.transform.DOMove(posFinish, 0.5f).SetEase(Ease.Linear);
        yield return tweener.WaitForCompletion();
        // The fakes are deactivated, not destroyed, so GetFakePart returns them on the next run.
        _straightBody.gameObject.SetActive(false);
        _straightTail.gameObject.SetActive(false);
        _controller.FinishAttackState();
        yield return null;
    }


    /// <summary>
    /// Returns the cached fake for this type if one exists; otherwise it builds one from
    /// prfFakeDragon, left active so its body parts are built behind it, for the caller to place.
    /// </summary>
    private BigBossZone11FakeDragon GetFakePart(BigBossZone11Part.DragonPartType partType)
    {
        if (partType == BigBossZone11Part.DragonPartType.FakeStraightBody && _straightBody != null)
            return _straightBody;
        if (partType == BigBossZone11Part.DragonPartType.FakeStraightTail && _straightTail != null)
            return _straightTail;
        var grObjPart = Instantiate(prfFakeDragon);
        grObjPart.transform.parent = null;
        grObjPart.transform.eulerAngles = new Vector3(0, 0,
            partType == BigBossZone11Part.DragonPartType.FakeStraightBody ? 0 : 180);
        grObjPart.transform.position =
            startPositions[partType == BigBossZone11Part.DragonPartType.FakeStraightBody ? 0 : 1] * sideSign;

        var dragon = grObjPart.GetComponent<BigBossZone11FakeDragon>();
        dragon.InitPartEnemy(_controller);
        dragon.hp = 0;
        dragon.partType = partType;
        // Each fake gets its own copy of the boss's death explosion, parented to it so it moves
        // with the fake.
        var objExplo = Instantiate(_controller._explosion.objExploDie);
        objExplo.transform.parent = grObjPart.transform;
        objExplo.transform.ResetPosition(false);
        dragon.explosion.objExploDie = objExplo;
        grObjPart.name = partType.ToString();
        return dragon;
    }
}
