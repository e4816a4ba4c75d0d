/*
 * Enemy that starts just off one side at a random height and flies straight across, removing
 * itself once it is more than 18 units from the center in x.
 */
using UnityEngine;

public class BodyBoss2Z11 : EnemyMoveStraight
{
    private Vector3 posStart;
    private bool isRight;
    
    public override void InitInfor(InfoWave infoWave)
    {
        base.InitInfor(infoWave);
        isRight = Random.Range(0, 2) == 0? true : false;
        posStart = Vector3.zero;
        // When isRight, it starts at x -5.2 and travels right; otherwise it starts at 5.2,
        // mirrored, and travels left.
        if (isRight)
        {
            posStart.x = -5.2f;
            transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            posStart.x = 5.2f;
            transform.localScale = new Vector3(-1, 1, 1);
        }
        // The height range is inset by 2 from the side markers to keep the enemy away from the top
        // and bottom edges.
        posStart.y = Random.Range(Singleton<GameManager>.Instance.tranSideBottom.position.y + 2, Singleton<GameManager>.Instance.tranSideTop.position.y - 2);
        transform.position = posStart;
    }
    public override void UpdateEnemy(Vector3 dir)
    {
        base.UpdateEnemy(dir);
        if (transform.position.x > 18 || transform.position.x < -18)
        {
            Singleton<GameController>.Instance.RemoveEnemy(this);
        }
    }
    protected override void Move(Vector3 dir)
    {
        Vector3 dirMove = isRight? Vector3.right : Vector3.left;
        transform.Translate(dirMove * moveSpeed * Time.deltaTime);
    }
}
