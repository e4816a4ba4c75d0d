using UnityEngine;

/// <summary>
/// An enemy that flies straight along the direction it is given, at its move speed.
/// </summary>
public class EnemyMoveStraight : EnemyController
{
    protected override void Move(Vector3 dir)
    {
        transform.Translate(dir * moveSpeed * Time.deltaTime, Space.World);
    }
}
