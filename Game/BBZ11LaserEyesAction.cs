/*
 * Runs a boss attack that brings in five fake body parts from off to one side, fires the boss's
 * lasers in short bursts toward the player's ship, then withdraws the parts and hands control back
 * to the boss controller. The controller triggers it through the OnEyeLaserAction callback
 * registered in Init. IEChangeState sequences the whole attack and shares the isAttacking flag
 * with IEAttackLaser, which keeps flashing the lasers while the flag is set. Fake parts are
 * created once and reused on later attacks, and each pass recomputes their positions for a
 * randomly chosen side.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UbhUtils;
using ComponentExtentions;
using UnityEngine;
using DG.Tweening;
using System;

public class BBZ11LaserEyesAction : FSMActionBoss
{
    /// <summary>
    /// Horizontal distance the fake parts travel between their off-side start point and their final
    /// position.
    /// </summary>
    float deltaStartPos = 6f;
    private List<Vector3> bodyPartPositions = new List<Vector3>();
    private List<Vector3> listExplosionPositions = new List<Vector3>();

    BigBossZone11Controller _controller;

    [SerializeField] float TIME_ATTACK;
    [Range(0, 1)] [SerializeField] float damagePercent;

    [SerializeField] BossEnemyLaserDamage[] lasers;
    [SerializeField] GameObject prfFakeBodyPart;
    List<BigBossZone11Part> listFakeBodyParts;
    /// <summary>
    /// Either 1 or -1; it mirrors the layout on the x axis and sets which way the parts slide in.
    /// </summary>
    int sideSign;
    /// <summary>
    /// Set only while the attack window of IEChangeState is open; IEAttackLaser reads it at the top
    /// of each cycle.
    /// </summary>
    bool isAttacking;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BigBossZone11Controller)enemy;
        // Laser damage scales with the player's maximum HP, so with damagePercent 0.2 and maxHp
        // 1000 each laser is set up with 200.
        lasers.ToList().ForEach(x => { x.Init(damagePercent * GameController.Instance.shipController.maxHp); });

        _controller.OnEyeLaserAction = null;
        // Assigning the callback replaces any earlier handler, so only this action answers the
        // controller's eye-laser trigger.
        _controller.OnEyeLaserAction = OnEyeLaserAction;
    }

    public override void OnEnter()
    {
        base.OnEnter();
    }

    void OnEyeLaserAction()
    {
        // Skipped when the game is not in play or this object is inactive.
        if (!GameController.Instance.isActionIngame || !gameObject.activeInHierarchy)
            return;
        StartCoroutine(IEChangeState());
    }

    /// <summary>
    /// Timeline: parts appear, the attack window opens at 1s, lasers run for TIME_ATTACK seconds,
    /// parts leave, and 1s later the controller finishes the state.
    /// </summary>
    IEnumerator IEChangeState()
    {
        
        ShowCloneBodyParts();

        yield return new WaitForSeconds(1f);
        isAttacking = true;

        // The laser coroutine waits another 1.5s on its own, so the first burst comes about 2.5s
        // after the trigger plus the aim delay.
        StartCoroutine(IEAttackLaser());
        yield return new WaitForSeconds(TIME_ATTACK);

        // Clearing the flag does not stop a laser cycle already in progress; that cycle finishes
        // its waits before the loop exits.
        isAttacking = false;
        ShowCloneBody(false);
        yield return new WaitForSeconds(1f);
        _controller.FinishAttackState();
    }

    /// <summary>
    /// Each loop turns the boss toward the ship, waits 0.1s, shows the lasers for 0.2s, then pauses
    /// 0.5s, for 0.8s per burst.
    /// </summary>
    IEnumerator IEAttackLaser()
    {
        yield return new WaitForSeconds(1.5f);

        var oldRotation = _controller.transform.rotation;
        while (isAttacking)
        {
            Helper.LookAtToDirectionAngleDetal(_controller.transform.position - GameController.Instance.shipController.transform.position,
                             _controller.gameObject, 180, 500);
            yield return new WaitForSeconds(0.1f);

            ShowLaser(true);

            yield return new WaitForSeconds(0.2f);
            ShowLaser(false);

            yield return new WaitForSeconds(0.5f);
        }

        // Puts back the rotation saved before aiming, so the boss leaves the attack facing as it
        // did before.
        _controller.transform.rotation = oldRotation;
    }

    void ShowLaser(bool isShow)
    {
        lasers.ToList().ForEach(x => { x.gameObject.SetActive(isShow); });
    }

    // Create body parts
    void ShowCloneBodyParts()
    {
        // Range with int bounds excludes the upper value, so rd is 0 or 1, a coin flip for the
        // side.
        var rd = UnityEngine.Random.Range(0, 2);
        sideSign = rd==0?1:-1;
        
        // The second layout is the first mirrored on x; both lists need five entries because parts
        // are looked up by the same index.
        bodyPartPositions = new List<Vector3>();
        if (sideSign > 0)
        {
            bodyPartPositions.Add(new Vector3(-4.42f, 7.21f, 0));
            bodyPartPositions.Add(new Vector3(-5.26f, -0.36f, 0));
            bodyPartPositions.Add(new Vector3(-3.18f, -8.29f, 0));
            bodyPartPositions.Add(new Vector3(4.36f, -4f, 0));
            bodyPartPositions.Add(new Vector3(5f, 4f, 0));
        }
        else
        {
            bodyPartPositions.Add(new Vector3(4.42f, 7.21f, 0));
            bodyPartPositions.Add(new Vector3(5.26f, -0.36f, 0));
            bodyPartPositions.Add(new Vector3(3.18f, -8.29f, 0));
            bodyPartPositions.Add(new Vector3(-4.36f, -4f, 0));
            bodyPartPositions.Add(new Vector3(-5f, 4f, 0));
        }

        // These are local offsets for each part's death explosion and are mirrored the same way.
        listExplosionPositions = new List<Vector3>();
        if (sideSign > 0)
        {
            listExplosionPositions.Add(new Vector3(5.2f, -2.5f, 0));
            listExplosionPositions.Add(new Vector3(6.3f, 0f, 0));
            listExplosionPositions.Add(new Vector3(4.85f, 2.7f, 0));
            listExplosionPositions.Add(new Vector3(-6.5f, 1f, 0));
            listExplosionPositions.Add(new Vector3(-6.5f, -1f, 0));
        }
        else
        {
            listExplosionPositions.Add(new Vector3(-5.2f, -2.5f, 0));
            listExplosionPositions.Add(new Vector3(-6.3f, 0f, 0));
            listExplosionPositions.Add(new Vector3(-4.85f, 2.7f, 0));
            listExplosionPositions.Add(new Vector3(6.5f, 1f, 0));
            listExplosionPositions.Add(new Vector3(6.5f, -1f, 0));
        }

        listFakeBodyParts = GetListCloneBodyParts();

        // Shows the parts through a helper given a 1f argument, without a coroutine on this
        // object.
        Helper.StartActionNotUseCorutines(() =>
        {
            ShowCloneBody(true);
        }, 1f);
    }

    // Create body parts
    List<BigBossZone11Part> GetListCloneBodyParts()
    {
        // Parts are built only the first time, or when the list is empty; later attacks reuse the
        // same five objects.
        if(listFakeBodyParts == null || listFakeBodyParts.Count == 0)
        {
            _controller.listFakeParts.Clear();
            listFakeBodyParts = new List<BigBossZone11Part>();

            for (int i = 0; i < 5; i++)
            {
                GameObject go = Instantiate(prfFakeBodyPart);
                go.transform.parent = null;
                go.SetActive(false);

                var partScript = go.GetComponent<BigBossZone11Part>();
                partScript.InitPartEnemy(_controller);
                partScript.InitInfor(_controller.infoWave);
                // Fake parts start with zero hp.
                partScript.hp = 0f;

                // Each part gets its own copy of the boss's death explosion as a child object.
                GameObject objExplosionDie = Instantiate(_controller._explosion.objExploDie);
                objExplosionDie.transform.parent = go.transform;
                objExplosionDie.transform.ResetPosition(false);
                partScript.explosion.objExploDie = objExplosionDie;

                go.name = "BBZ11 Part FakeBody " + i;
                listFakeBodyParts.Add(partScript);

                _controller.listFakeParts.Add(partScript);
            }
        }

        for (int i = 0; i < listFakeBodyParts.Count; i++)
        {
            GameObject go = listFakeBodyParts[i].gameObject;
            go.transform.parent = null;
            go.SetActive(true);

            var pos = bodyPartPositions[i];
            // Parts 0 to 2 start offset against sideSign and parts 3 and 4 with it; with sideSign
            // 1, part 0 starts at x -10.42 and part 3 at x 10.36.
            if(i < 3)
            {
                pos.x += -deltaStartPos * sideSign;
            }
            else
            {
                pos.x += deltaStartPos * sideSign;
            }
            var explosion = listFakeBodyParts[i].explosion.objExploDie;
            explosion.transform.localPosition = listExplosionPositions[i];

            go.transform.rotation = Quaternion.identity;
            go.transform.position = pos;
        }

        return listFakeBodyParts;
    }

    public void ShowCloneBody(bool isShow)
    {
        for (int i = 0; i < listFakeBodyParts.Count; i++)
        {
            var partScript = listFakeBodyParts[i];

            if (isShow)
            {
                partScript.gameObject.SetActive(true);

                partScript.rotationEnemy.rotation = Quaternion.identity;
                // Slides in 0.5s from the offset start to the final position.
                partScript.rotationEnemy.DOMove(bodyPartPositions[i], 0.5f).SetEase(Ease.Linear);
                // Spins 540 degrees every 3s and loops without end, adding to the angle each loop.
                partScript.rotationEnemy.DORotate(new Vector3(0, 0, 180 + 360), 3, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);
            }
            else
            {
                var pos = bodyPartPositions[i];

                if (i < 3)
                {
                    pos.x += -deltaStartPos * sideSign;
                }
                else
                {
                    pos.x += deltaStartPos * sideSign;
                }
                // Slides back to the offset start, then kills the part's tweens, including the
                // endless spin, before deactivating it.
                partScript.rotationEnemy.DOMove(pos, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    partScript.rotationEnemy.DOKill(false);
                    partScript.gameObject.SetActive(false);
                });
            }
        }
    }


}
