/*
 * Waits two seconds, stops the boss background, then fires each tentacle animator's appear trigger
 * 0.1 seconds apart. Each animator gets an appear variant drawn from 0, 1 and 2 without repeats
 * until all three are used, and then the set refills. One second after the last tentacle, both
 * tentacle and body appearance are marked done on the controller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TentacleAppearAction : FSMActionBoss
{
    private BossOctopusController _controller;
    private List<Animator> animators = new List<Animator>();
    List<int> listAppear = new List<int>() { 0, 1, 2 };
    List<int> listAppearLeft = new List<int>();

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (BossOctopusController)enemy;
        animators = _controller._tentacleManager.animators;

    }

    public override void OnEnter()
    {
        base.OnEnter();
        // Resetting the remaining list on entry makes each appearance start from the full set of
        // variants.
        listAppearLeft = new List<int>();
        StartCoroutine(IEApprear());
    }

    private IEnumerator IEApprear()
    {
        yield return new WaitForSeconds(2);
        _controller.StopBackground();
        int rd = 0;
        for (int i = 0; i < animators.Count; i++)
        {
            rd = Random.Range(0, 3);
            animators[i].SetTrigger("AppearAction");
            animators[i].SetInteger("AppearParam", GetRandomAppearAction());
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(1);
        _controller.SetupAppearDone_Tentacle(true);
        _controller.SetupAppearDone_Body(true);
    }

    int GetRandomAppearAction()
    {
        // An empty remaining list is refilled from listAppear before drawing, so the draw never
        // indexes into an empty list.
        if(listAppearLeft == null || listAppearLeft.Count == 0)
        {
            listAppearLeft = new List<int>();
            listAppearLeft.AddRange(listAppear);
        }

        int index = 0;
        index = Random.Range(0, listAppearLeft.Count);
        int appear = listAppearLeft[index];
        // Removing the drawn value stops repeats within a set. With four animators, the first
        // three get 0, 1 and 2 in some order, and the fourth draws from a fresh set.
        listAppearLeft.Remove(appear);
        return appear;
    }
}
