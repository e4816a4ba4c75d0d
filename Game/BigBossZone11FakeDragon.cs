/*
 * Builds a segmented dragon from prefabs behind a head part and exposes its segments. InitInfor
 * starts a coroutine that spawns one segment per frame, chaining each 0.4 units above the previous
 * one with a lower sorting order, while filling listBossParts and _bodyGunParts. Until that
 * coroutine finishes, GetAllBody and GetAllGunPart return partly filled lists. DieAndHide spawns
 * explosions along the gun segments, shakes the camera and removes the object from the game
 * controller after one second.
 */
using System.Collections;
using System.Collections.Generic;
using ComponentExtentions;
using UnityEngine;

public class BigBossZone11FakeDragon : BigBossZone11Part
{
    #region FIELDS
    [Header("===== Body Parts =====")]
    [SerializeField] float speedFollow;
    [SerializeField] int totalPartNum;
    [SerializeField] GameObject prfArm;
    [SerializeField] GameObject prfBody;
    [SerializeField] GameObject prfBodyGun;
    [SerializeField] GameObject prfTail;

    BigBossZone11Part _armPart;
    List<BigBossZone11Part> _bodyGunParts;

    List<EnemyController> listBossParts = new List<EnemyController>();
    #endregion FIELDS

    #region Triggle
    public override void InitInfor(InfoWave infoWave)
    {
        base.InitInfor(infoWave);
        InitBodyParts();
    }
    #endregion Triggle

    void InitBodyParts()
    {
        StartCoroutine(IEInitBodyParts());
    }

    IEnumerator IEInitBodyParts()
    {
        _bodyGunParts = new List<BigBossZone11Part>();
        // Index 0 is the head itself, so listBossParts[i - 1] is always the previously placed
        // segment.
        listBossParts = new List<EnemyController>();
        listBossParts.Add(this);

        GameObject prefab = null;
        // Prefab order, e.g. totalPartNum 6: i=1 arm, 2 body, 3 gun body, 4 body, 5 tail, so body
        // and gun body alternate between arm and tail; with totalPartNum of 2 or less no tail is
        // made.
        for (int i = 1; i < totalPartNum; i++)
        {
            int sortingOrder = -i;
            if (i == 1)
            {
                prefab = prfArm;
            }
            else if (i == totalPartNum - 1)
            {
                prefab = prfTail;
            }
            else if (i % 2 == 0)
            {
                prefab = prfBody;
            }
            else
            {
                prefab = prfBodyGun;
            }
            GameObject goPart = Instantiate(prefab);
            goPart.transform.parent = transform;
            goPart.SetActive(true);

            //=>Position
            Vector3 pos = listBossParts[i - 1].transform.localPosition;
            // The arm sits at local (0, 0.8, 0); each later part copies the previous local
            // position and adds 0.4 in y, so with six parts the tail ends at y 2.4.
            if (i == 1) pos = new Vector3(0, 0.8f, 0);
            else pos.y += 0.4f;

            goPart.transform.rotation = listBossParts[i - 1].transform.rotation;
            goPart.transform.localPosition = pos;

            listBossParts.Add(goPart.GetComponent<EnemyController>());

            BigBossZone11Part partScript = goPart.GetComponent<BigBossZone11Part>();
            partScript.InitPartEnemy(_controller);
            partScript.InitInfor(_controller.infoWave);
            // Segments are set to zero hp after InitInfor, so any hp it assigned is discarded.
            partScript.hp = 0;
            // Sorting order -i draws each later segment behind the ones before it.
            partScript.GetAnimator().GetComponent<MeshRenderer>().sortingOrder = sortingOrder;

            // Names and the gun list follow the part type set on the prefab, not the loop index.
            if (partScript.partType == DragonPartType.Arm)
            {
                goPart.name = "Z11 FakeDragon Part Arm";
                _armPart = partScript;
            }
            else if (partScript.partType == DragonPartType.Tail)
            {
                goPart.name = "Z11 FakeDragon Part Tail";
            }
            else if (partScript.partType == DragonPartType.Body)
            {
                goPart.name = "Z11 FakeDragon Part Body " + i;
            }
            else if (partScript.partType == DragonPartType.BodyGun)
            {
                goPart.name = "Z11 FakeDragon Part BodyGun " + i;
                _bodyGunParts.Add(partScript);
            }
            yield return null;
        }
    }

    public List<BigBossZone11Part> GetAllGunPart()
    {
        return _bodyGunParts;
    }

    public List<EnemyController> GetAllBody()
    {
        return listBossParts;
    }

    public void RotateBySide(int sign)
    {
        transform.eulerAngles = new Vector3(0, 0, -90 * sign);
    }
    public override void DieAndHide()
    {
        if (explosion != null && explosion.objExploDie != null)
        {
            for (int i = 0; i < _bodyGunParts.Count; i++)
            {
                // Only every fourth gun segment, indices 0, 4, 8 and so on, gets a death explosion
                // attached.
                if (i % 4 == 0)
                {
                    var exploGoRun = Instantiate(explosion.objExploDie);
                    exploGoRun.transform.parent = _bodyGunParts[i].transform;
                    exploGoRun.transform.ResetPosition();
                    exploGoRun.gameObject.SetActive(true);
                }
            }
        }
        if (explosion != null)
        {
            explosion.ActiveExplosion();
            EventManager.Instance.Raise(new EventShakingCamera());
        }
        StartCoroutine(Helper.StartAction(() =>
        {
            Singleton<GameController>.Instance.RemoveEnemy(this);
            return;
        }, 1f));
    }
}
