using UnityEngine;

/// <summary>
/// An enemy's rocket: it homes on the ship for timeFollow seconds after it is fired, then keeps its
/// heading.
/// </summary>
public class BulletBase3 : EnemyBullet
{
    public float timeFollow = 1f;
    protected float tmpTimeFollow;
    protected bool isTarget;
    protected Vector3 pseudoTarget;
    protected Quaternion newRotation;

    public override void Init(Object character)
    {
        base.Init(character);
        tmpTimeFollow = 0;
        isTarget = true;
        newRotation = transform.rotation;
    }
}
