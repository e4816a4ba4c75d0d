// Stand-in for Uni Bullet Hell (UbhTimer): the frame time bullets move by (the engine's).
using UnityEngine;

public class UbhTimer : UbhSingletonMonoBehavior<UbhTimer>
{
    public float deltaTime { get { return Time.deltaTime; } }
}
