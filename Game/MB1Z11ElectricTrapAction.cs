/*
 * Scatters a set of electric trap bullets from the boss to random points and then joins them one
 * after another by their electric effect before handing control back to the controller. Traps
 * alternate between the left and right halves of the screen by list index. After the first pair,
 * each trap's height is set from the trap two slots earlier. OnEnter clears any earlier run, then
 * IESpawnBullet releases one trap every timeBetweenSpawn and afterwards starts IEAttackLaser.
 * IEAttackLaser runs IEShowAndHide for each trap and its predecessor, so the order of electrics
 * decides both placement and pairing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MB1Z11ElectricTrapAction : FSMActionBoss
{
    private MiniBoss1Z11Controller _controller;
    [Range(0f, 1f)]
    [SerializeField] float damagePercent;
    Vector3[] spawnPositions;
    [SerializeField] float floatSpeed;
    [SerializeField] float timeBetweenSpawn;
    [SerializeField] float timeBetweenElectric;
    [SerializeField] List<ElectricTrapBullet> electrics;
    float damage;
    Coroutine coroutineAttack;
    float minDistanceY = 0.3f;
    
    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (MiniBoss1Z11Controller)enemy;
        // Damage is fixed when Init runs as a fraction of the ship's max HP; for example, 0.2 ×
        // 500 gives 100 for every trap.
        damage = damagePercent * GameController.Instance.shipController.maxHp;
        spawnPositions = new Vector3[] {
            Camera.main.ScreenToWorldPoint(new Vector3(0.1f * Screen.width, 0.6f * Screen.height, 0)),
            Camera.main.ScreenToWorldPoint(new Vector3(0.9f * Screen.width, 0.6f * Screen.height, 0))
        };
    }

    public override void OnEnter()
    {
        base.OnEnter();
        // Stops the spawning, laser sequence and links still running from an earlier entry into
        // this state.
        StopAllCoroutines();
        electrics.ForEach(x => { 
            if (x.gameObject.activeInHierarchy)
                x.HideElectric(); 
        }); // reset
        StartCoroutine(IESpawnBullet());
    }

    Vector3 GetRandomInitPos(int index, float previousPosY)
    {
        // Even indices go left and odd indices go right, so consecutive traps alternate sides and
        // index i − 2 is always the previous trap on the same side.
        bool isLeft = index % 2 == 0;
        Vector3 originSpawnPos;
        int random = UnityEngine.Random.Range(0, 2) == 0 ? -1 : 1;
        float rangePosY = UnityEngine.Random.Range(-0.1f,0.1f);
        // The new height is exactly minDistanceY above or below the reference height, with even
        // odds of either.
        float posY = previousPosY + minDistanceY * random;
        
        if (isLeft)
            originSpawnPos = new Vector3(UnityEngine.Random.Range(0 * Screen.width, 0.4f * Screen.width),UnityEngine.Random.Range(0.6f * Screen.height, 0.3f * Screen.height) , 0);
        else
            originSpawnPos = new Vector3(UnityEngine.Random.Range(0.6f * Screen.width, 1 * Screen.width), UnityEngine.Random.Range(0.6f * Screen.height, 0.3f * Screen.height), 0);
        
        Vector3 target = Camera.main.ScreenToWorldPoint(originSpawnPos);
        // The first trap of a side keeps its random height; a later one takes the earlier one's.
        if (index >= 2) target.y = 0;
        // Worked case: if electrics[0] is at y = 1.2 when electrics[2] spawns, electrics[2] is
        // sent to y = 1.5 or 0.9.
        target += new Vector3(0, posY, 0);
        return target; 
    }

    IEnumerator IESpawnBullet()
    {
        for (int i = 0; i < electrics.Count; i++)
        {
            var electric = electrics[i];
            // The first two traps have no earlier trap on their side, so they use 0 and keep the
            // random screen height plus ±0.3. Later traps read the current world y of the
            // same-side trap.
            float previousPosY = i - 2 < 0 ? 0 : electrics[i - 2].transform.position.y;
            Vector3 spawnPos = GetRandomInitPos(i, previousPosY);
            spawnPos.z = 0; 
            // The trap is unparented and starts at the boss's position, so it is not carried along
            // when the boss moves afterwards.
            electric.transform.parent = null;
            electric.transform.position = transform.position;
            electric.transform.localScale = Vector3.one;
            electric.gameObject.SetActive(true);
            // Each trap gets its own speed within ±0.1 of floatSpeed, the shared damage and its
            // random point.
            electric.Init(UnityEngine.Random.Range(floatSpeed - 0.1f, floatSpeed + 0.1f), damage, spawnPos);
            yield return new WaitForSeconds(timeBetweenSpawn);
        }
        // The linking phase starts only after the wait that follows the last spawn.
        coroutineAttack = StartCoroutine(IEAttackLaser());
    }

    IEnumerator IEAttackLaser()
    {
        yield return null;
        for (int i = 0; i < electrics.Count; i++)
            electrics[i].MoveDown();
        // This walks from the last index down to 1, so N traps start N − 1 links. With 4 traps the
        // order is 3→2, 2→1 and 1→0, spaced timeBetweenElectric apart.
        for (int i = electrics.Count - 1; i >= 0; i--)
            if (i - 1 >= 0)
            {
                StartCoroutine(IEShowAndHide(electrics[i], electrics[i - 1].sprite.transform));
                yield return new WaitForSeconds(timeBetweenElectric);
            }
        // The next attack is chosen as soon as the last link starts, while the links run on.
        // Because they are coroutines on this component, a later OnEnter's StopAllCoroutines cuts
        // them short.
        _controller.ChangeAttackState();
    }

    IEnumerator IEShowAndHide(ElectricTrapBullet electric, Transform nextTrans)
    {
        electric.EnableElectric(true, 25, nextTrans);
        // Each link stays on for 10 seconds. Then it is switched off and its trap is deactivated.
        yield return new WaitForSeconds(10);
        electric.EnableElectric(false, 25, nextTrans);
        electric.gameObject.SetActive(false);
    }
}
