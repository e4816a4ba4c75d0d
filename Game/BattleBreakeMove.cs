using UnityEngine;

/// <summary>
/// The wreck a battleship leaves: it drifts down with the map and is gone once off the screen.
/// </summary>
public class BattleBreakeMove : MonoBehaviour
{
    public float speed = 1f;

    private void Update()
    {
        transform.Translate(Vector3.down * speed * Time.deltaTime, Space.World);
        if (transform.position.y < Singleton<GameManager>.Instance.tranSideBottom.position.y - 2f)
        {
            Singleton<GameController>.Instance.listBattleBreakMove.Remove(this);
            Destroy(gameObject);
        }
    }
}
