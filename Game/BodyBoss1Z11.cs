/*
 * Enemy that appears on a random side at a random height and, since its Move only rotates, spins
 * in place a little further each frame; with isAutoDie set it removes itself after a set number of
 * turns.
 */
using UnityEngine;

public class BodyBoss1Z11 : EnemyMoveStraight
{
    private Vector3 posStart;
    private bool isRight;
    private float rotationZ;
    
    public bool isAutoDie = false;
    public float autoRotateRounds;
    public override void InitInfor(InfoWave infoWave)
    {
        base.InitInfor(infoWave);
        // Right side: x 8, rotation 240, normal scale; left side: x -8, rotation -240 and mirrored
        // in x.
        isRight = Random.Range(0, 2) == 0? true : false;
        posStart = Vector3.zero;
        if (isRight)
        {
            rotationZ = 240;
            posStart.x = 8;
            transform.localScale = new Vector3(1, 1, 1);
            transform.eulerAngles = new Vector3(0, 0, rotationZ);
        }
        else
        {
            rotationZ = -240;
            posStart.x = -8;
            transform.localScale = new Vector3(-1, 1, 1);
            transform.eulerAngles = new Vector3(0, 0, rotationZ);
        }
        posStart.y = Random.Range(Singleton<GameManager>.Instance.tranSideBottom.position.y, Singleton<GameManager>.Instance.tranSideTop.position.y);
        transform.position = posStart;
    }

    protected override void Move(Vector3 dir)
    {
        if (isRight)
        {
            // rotationZ grows by moveSpeed per call, not scaled by time, while the actual rotation
            // eases toward it by moveSpeed * deltaTime.
            rotationZ += moveSpeed;
        }
        else
        {
            rotationZ -= moveSpeed;
        }
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, 0, rotationZ), moveSpeed * Time.deltaTime);

        if (isAutoDie)
        {
            // Removal threshold, e.g. autoRotateRounds 2: 2 * 360 + 240 = 960 degrees on the
            // right, -960 on the left.
            if(isRight && rotationZ >= autoRotateRounds * 360 + 240)
            {
                Singleton<GameController>.Instance.RemoveEnemy(this);
            }
            else if(!isRight && rotationZ <= autoRotateRounds * -360 - 240)
            {
                Singleton<GameController>.Instance.RemoveEnemy(this);

            }
        }
    }
}
