/*
 * Runs a laser attack for the zone boss. On entry it picks random wall and floor points for four
 * lasers, two from the left emitter and two from the right, and shows them as warning lines. If
 * the game is in its action phase, the warnings are swapped for live lasers after half a second.
 * The live lasers last one second, and during that time the controller's collision flag is raised.
 * Every endpoint is stored on the controller, so the live lasers follow exactly the paths that
 * were warned.
 */
using System.Collections;
using UnityEngine;

public class Boss2Z9GunLaze : FSMActionBoss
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
          Debug.Log("GunLaze");

          // This timer runs separately from SetLaze, so the next state is requested at one second.
          // That is before the laser phase ends at 1.5 seconds.
          StartCoroutine(ChangeState());
          
          SetWaningLaze();

          if (Singleton<GameController>.Instance.isActionIngame)
          {
               StartCoroutine(SetLaze());
          }
     }

     IEnumerator ChangeState()
     {
          yield return new WaitForSeconds(1f);
          _controller.ChangState(3);
     }

     private void SetWaningLaze()
     {
          //boss part 1
          _controller.point1LazeL1 = _controller.GetPointLeft(true);
          _controller.point2LazeL1 = _controller.GetPointRight(false);

          _controller.point1LazeL2 = _controller.GetPointLeft(false);
          _controller.point2LazeL2 = _controller.GetPointBottom();

          //boss part 2
          _controller.point1LazeR1 = _controller.GetPointRight(true);
          _controller.point2LazeR1 = _controller.GetPointLeft(false);

          _controller.point1LazeR2 = _controller.GetPointRight(false);
          _controller.point2LazeR2 = _controller.GetPointBottom();
               
          //boss part 1
          _controller.SetLineRenderer(_controller.lineWarningL1, _controller.transLineLeft.position, _controller.point1LazeL1, _controller.point2LazeL1);
          _controller.SetLineRenderer(_controller.lineWarningL2, _controller.transLineLeft.position, _controller.point1LazeL2, _controller.point2LazeL2);
               
          //boss part 2
          _controller.SetLineRenderer(_controller.lineWarningL3, _controller.transLineRight.position, _controller.point1LazeR1, _controller.point2LazeR1);
          _controller.SetLineRenderer(_controller.lineWarningL4, _controller.transLineRight.position, _controller.point1LazeR2, _controller.point2LazeR2);

          _controller.ActiveWarningLaze(true);
     }

     IEnumerator SetLaze()
     {
          yield return new WaitForSeconds(.5f);
          _controller.ActiveWarningLaze(false);
          _controller.isCheckCollisionLaze = true;
          
          //boss part 1
          _controller.SetLineRenderer(_controller.lineLazeL1, _controller.transLineLeft.position, _controller.point1LazeL1, _controller.point2LazeL1);
          _controller.SetLineRenderer(_controller.lineLazeL2, _controller.transLineLeft.position, _controller.point1LazeL2, _controller.point2LazeL2);
          
          //boss part 2
          _controller.SetLineRenderer(_controller.lineLazeL3, _controller.transLineRight.position, _controller.point1LazeR1, _controller.point2LazeR1);
          _controller.SetLineRenderer(_controller.lineLazeL4, _controller.transLineRight.position, _controller.point1LazeR2, _controller.point2LazeR2);

          _controller.ActiveLaze(true);
          
          // The live lasers stay up for one second, so they end 1.5 seconds after entry.
          yield return new WaitForSeconds(1);

          _controller.ActiveLaze(false);
          _controller.isCheckCollisionLaze = false;
          
     }
}
