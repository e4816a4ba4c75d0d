using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the bombs from one use of the skill, advances them each frame, shakes the camera while any
/// remain, and returns them to the pool once they pass above the top edge.
/// </summary>
public class SkillBombController : MonoBehaviour
{
    private GameController gameController;

    private List<ElementBomb> listElementBomb;

    [SerializeField] private int numberBomb; // số bom
    [SerializeField] private float distanceBomb; // khoảng cách giữa 1 viên bomb với player
    [SerializeField] private float timeDelayToMove; // thời gian delay khi bomb start di chuyển

    private float posYinstance; // điểm y để instance bomb

    private float posXinstance; // điểm x để instance bomb

    private Vector3 posInstace; // điểm để instance bomb

    private Vector3 posTargetP1; // điểm mục tiêu để bomb di chuyển nếu gặp -> đứng yên

    private float posYtargetP1; // điểm y của điểm mục tiêu 1 (điểm mục tiêu 1 bomb là điểm có y == tranSideBottom.y)

    private float timeToShakingCamera = 0.6f;
    private float time;

    private EventShakingCamera eventShakingCamera = new EventShakingCamera();
    #region Pulblic Function

    public void Init(GameController controller)
    {
        gameController = controller;
        listElementBomb = new List<ElementBomb>();
        // Bombs spawn one unit below the bottom edge, so they start off-screen.
        posYinstance = GameManager.Instance.tranSideBottom.position.y - 1f;
        posInstace = Vector3.zero;
        posYtargetP1 = GameManager.Instance.tranSideBottom.position.y + 1.5f;
        posTargetP1.y = posYtargetP1;
        // Starting above timeToShakingCamera (0.6) makes the first frame with bombs raise a shake
        // at once.
        time = 1f;
    }

    public void UpdateBomb()
    {
        int count = listElementBomb.Count;
        if (count <= 0)
        {
            return;
        }

        for (int i = 0; i < count; i++)
        {
            // The target keeps each bomb's own x, so bombs only move vertically toward the fixed
            // target y.
            posTargetP1.x = listElementBomb[i].transform.position.x;
            listElementBomb[i].UpdateBomb(posTargetP1);
        }

        CheckDestroyBomb();

        SendShakingCamera();
    }

    public void InstanceBomb()
    {
        // One centre bomb with no delay, then numberBomb / 2 pairs mirrored left and right; an
        // even numberBomb still gives an odd total, e.g. 4 gives 5 bombs.
        posInstace.x = 0;
        posInstace.y = posYinstance;

        ElementBomb bomb = gameController.poolController.SpawnElementBomb(posInstace);
        bomb.Init();
        bomb.SetTimeDelay(0);
        listElementBomb.Add(bomb);

        for (int i = 0; i < numberBomb / 2; i++)
        {
            posXinstance = (i + 1) * distanceBomb;

            posInstace.x = posXinstance;

            bomb = gameController.poolController.SpawnElementBomb(posInstace);
            bomb.Init();

            // Delay grows outward, e.g. timeDelayToMove 0.1 makes the second pair start 0.2 after
            // the centre.
            bomb.SetTimeDelay((i + 1) * timeDelayToMove);

            listElementBomb.Add(bomb);
        }
        
        for (int i = 0; i < (numberBomb) / 2; i++)
        {
            posXinstance = -(i + 1) * distanceBomb;
        
            posInstace.x = posXinstance;
        
            bomb = gameController.poolController.SpawnElementBomb(posInstace);
            bomb.Init();

            bomb.SetTimeDelay((i + 1) * timeDelayToMove);
        
            listElementBomb.Add(bomb);
        }
    }

    public void DestroyBomb(ElementBomb bomb)
    {
        gameController.poolController.DestroyElementBomb(bomb);
        // The caller's list shrinks here, so a loop over it runs backwards.
        listElementBomb.Remove(bomb);
    }

    private void CheckDestroyBomb()
    {
        for (int i = listElementBomb.Count - 1; i >= 0; i--)
        {
            // Two units of margin above the top edge so a bomb is fully off-screen before it is
            // pooled.
            if (listElementBomb[i].transform.position.y > GameManager.Instance.tranSideTop.position.y + 2f)
            {
                DestroyBomb(listElementBomb[i]);
            }
        }
    }

    private void SendShakingCamera()
    {
        time += Time.deltaTime;
        if (time > timeToShakingCamera)
        {
            time = 0;

            EventManager.Instance.Raise(eventShakingCamera);
        }
    }

    #endregion Pulblic Function
}
