/*
 * Steers an enemy rocket toward the player ship for timeFollow seconds, a value read from the
 * enemy config at Init. After that it keeps its last heading. With no ship, it aims using a point
 * 3 units above itself. In every case it eases its rotation 15% toward the goal each frame and
 * moves along its up axis at m_speed times the UbhTimer delta.
 */
using UnityEngine;

public class BulletRocketTank : BulletBase3
{
    public override void Init(Object character)
    {
        base.Init(character);
        timeFollow = Singleton<GameManager>.Instance.enemyConfig.timeFollowRocketTank;
    }

    public override void UpdateMove()
    {
        if (!this.shooting)
        {
            return;
        }

        if (Singleton<GameController>.Instance.shipController == null)
        {
            pseudoTarget.x = transform.position.x;
            pseudoTarget.y = transform.position.y + 3.0f;
            pseudoTarget.z = transform.position.z; 
            // Zeroing the quaternion's x and y keeps only the turn about z, as in the other
            // branches.
            newRotation = Quaternion.LookRotation(transform.position - pseudoTarget, Vector3.forward);
            newRotation.x = 0.0f;
            newRotation.y = 0.0f;
            transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, 0.15f);
            transform.localPosition += transform.up.normalized * m_speed * UbhSingletonMonoBehavior<UbhTimer>.instance.deltaTime;
        }
        else
        {
            if (isTarget)
            { 
                tmpTimeFollow += Time.deltaTime;
                // Once tmpTimeFollow passes timeFollow, tracking stops. For example, timeFollow 2
                // at 60 fps ends after about 121 frames. This count uses Time.deltaTime, while
                // movement uses the UbhTimer delta.
                if (tmpTimeFollow > timeFollow)
                {
                    isTarget = false;
                }
                newRotation = Quaternion.LookRotation(transform.position - Singleton<GameController>.Instance.shipController.transform.position, Vector3.forward);
                newRotation.x = 0.0f;
                newRotation.y = 0.0f;    
                transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, 0.15f);
                transform.localPosition += transform.up.normalized * m_speed * UbhSingletonMonoBehavior<UbhTimer>.instance.deltaTime;
            }
            else
            {            
                // newRotation still holds the last aim computed while tracking, so the rocket
                // keeps flying on that heading.
                transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, 0.15f);
                transform.localPosition += transform.up.normalized * m_speed * UbhSingletonMonoBehavior<UbhTimer>.instance.deltaTime;
            }
        }
    }
}
