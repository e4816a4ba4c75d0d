/*
 * Fires three timed rounds of bullet waves, then sets Layer1_Param to -1 and asks the controller
 * to pick the next attack. The coroutine starts only if the object is active in the hierarchy.
 * Otherwise nothing fires and this action never hands the state back.
 */
using System.Collections;
using UnityEngine;

public class MB2Z11BodyRocketAction : FSMActionBoss
{
    private MiniBoss2Z11Controller _controller;
    
    [SerializeField]
    private float timeBetweenDelay;

    public override void Init(EnemyController enemy)
    {
        base.Init(enemy);
        _controller = (MiniBoss2Z11Controller)enemy;
    }

    public override void OnEnter()
    {
        base.OnEnter();

        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(IEAttack());
        }
    }
    private IEnumerator IEAttack()
    {
        // Three rounds of waves 1 to 6. A 0.1 s pause follows waves 2, 4 and 6, so one round takes
        // 0.3 s plus timeBetweenDelay.
        for (int i = 0; i < 3; i++)      
        {
            for(int wave = 1; wave < 7; wave++)
            {
                // Indexes 1 to 6 are used, so listWave needs at least seven entries.
                _controller._bulletController.listWave[wave].Shot();
                if(wave % 2 == 0)
                {
                    yield return new WaitForSeconds(0.1f);
                }
            }
            yield return new WaitForSeconds(timeBetweenDelay);
        }

        _controller._animator.SetInteger("Layer1_Param", -1);
        _controller.ChangeAttackState();
    }
}
