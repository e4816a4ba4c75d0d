/*
 * Sends the boss off the top of the screen and splits it into its parts. On entry the boss is
 * placed at (3, 5). After one second it flies at speed 5 to a point three units above the top
 * edge, and when it arrives the controller spawns the parts once.
 */
using UnityEngine;

public class Boss2Z9MoveOut : FSMActionBoss
{
     private Miniboss2Zone9Controller _controller;
     private Vector3 targetOut;
     private float time;
     private bool isSpawn;
     
     public override void Init(EnemyController enemy)
     {
          base.Init(enemy);
          _controller = (Miniboss2Zone9Controller) enemyController;
     }

     public override void OnEnter()
     {
          base.OnEnter();
          
          _controller.transform.position = new Vector3(3, 5, 0);
          
          _controller.moveLineBody.SetupBeforMove();
          targetOut = new Vector3(0, Singleton<GameManager>.Instance.tranSideTop.position.y + 3f, 0);
          isSpawn = false;
          time = 0;
     }

     public override void OnUpdate()
     {
          base.OnUpdate();

          time += Time.deltaTime;
          
          // For the first second the boss stays where OnEnter placed it. After spawning, the move
          // is skipped entirely.
          if (time > 1)
          {
               if (isSpawn)
               {
                    return;
               }
               
               _controller.moveLineBody.MoveToTargetWithSpeed(_controller.transform, targetOut, 5, OnMoveCompleted);
          }
     }

     void OnMoveCompleted()
     {
          // The isSpawn guard makes sure the parts are created only once, even if the mover
          // reports completion again.
          if (isSpawn)
          {
               return;
          }
          
          _controller.SpawnEnemy();
          isSpawn = true;
     }
}
