/*
 * Boss state action that moves both small guns of Miniboss1Zone9Controller over 1 s to points 1.5
 * units inside the left and right screen sides at y = 2. Once both have arrived, it switches
 * fsmGunSmallBoss to state 1; each gun's callback sets its own arrival flag.
 */
using UnityEngine;

public class GunSmallMoveStart : FSMActionBoss
{
    private Vector3 targetL;
    private Vector3 targetR;
    private Miniboss1Zone9Controller _enemyController;

    private bool isLeftCompleted;
    private bool isRightCompleted;

    public override void OnEnter()
    {
        isLeftCompleted = false;
        isRightCompleted = false;
        _enemyController = (Miniboss1Zone9Controller)enemyController;
        _enemyController.moveLineGunSmallLeft.SetupBeforMove();
        _enemyController.moveLineGunSmallRight.SetupBeforMove();
        base.OnEnter();

        // For example, with tranSideRight.x = 5 the right gun goes to (3.5, 2, 0).
        targetL = new Vector3(GameManager.Instance.tranSideLeft.position.x + 1.5f , 2f, 0);
        targetR = new Vector3(GameManager.Instance.tranSideRight.position.x - 1.5f, 2f, 0);
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        _enemyController.moveLineGunSmallLeft.MoveToTargetWithTime(_enemyController.listGunSmalll[1].transform, targetL, 1f, OnMoveCompletedGunL);
        _enemyController.moveLineGunSmallRight.MoveToTargetWithTime(_enemyController.listGunSmalll[0].transform, targetR, 1f, OnMoveCompletedGunR);
        
        // Clearing only the left flag keeps the state change from repeating unless the left
        // callback fires again.
        if(isLeftCompleted && isRightCompleted)
        {
            _enemyController.fsmGunSmallBoss.ChangeToStateId(1);
            isLeftCompleted = false;
        }
    }

    private void OnMoveCompletedGunL()
    {
        isLeftCompleted = true;
    }

    private void OnMoveCompletedGunR()
    {
        isRightCompleted = true;
    }
}
