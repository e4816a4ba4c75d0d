/*
 * Runs a rocket volley attack. One second after entry it asks the controller for a new state. If
 * the game is in its action phase, it also fires three volleys from bullet waves 3 to 6 and clears
 * the animation flag when they are done.
 */
using System.Collections;
using UnityEngine;

public class Boss2Z9GunRocket : FSMActionBoss
{
      private Miniboss2Zone9Controller _controller;

      public override void Init(EnemyController enemy)
      {
            base.Init(enemy);
            _controller = (Miniboss2Zone9Controller) enemyController;
      }

      public override void OnEnter()
      {
            base.OnEnter();

            StartCoroutine(ChangeState());

            if (Singleton<GameController>.Instance.isActionIngame)
            {
                  StartCoroutine(Shoot());
                  _controller.animator.SetBool("isRocketGun", true);
            }
            
      }

      IEnumerator ChangeState()
      {
            yield return new WaitForSeconds(1);
            _controller.ChangState(1);
      }

      IEnumerator Shoot()
      {
            // Each volley fires four waves 0.15 seconds apart and then pauses 0.3 seconds, so a
            // volley takes 0.9 seconds and all three take 2.7 seconds. listWave needs at least
            // seven entries.
            for (int i = 0; i < 3; i++)
            {
                  for (int j = 3; j < 7; j++)
                  {
                        _controller.bulletController.listWave[j].Shot();
                        yield return new WaitForSeconds(.15f);
                  }
                  
                  yield return new WaitForSeconds(.3f);
            }
            
            _controller.animator.SetBool("isRocketGun", false);
      }
}
