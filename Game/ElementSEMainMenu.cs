/*
 * Runs an SE on the main menu: once SetInfo turns movement on, each frame fires its SELobby on a
 * timer and slides it back and forth between the GameManager side markers; otherwise it calls
 * DisableBullet every frame.
 */
using UnityEngine;

public class ElementSEMainMenu : MonoBehaviour
{
    public SELobby seLobby;
    private bool isMove;
    private bool isMoveR = true;
    /// <summary>
    /// Inset from each side marker at which the direction flips.
    /// </summary>
    private float offsetX = 1.0f;

    // Use this for initialization
    void Start()
    {
        seLobby.InitInfor();
    }

    // Update is called once per frame
    void Update()
    {
        if (!isMove)
        {
            seLobby.DisableBullet();
        }
        else
        {
            seLobby.Shoot();
            Move();
        }
    }

    public void SetInfo(bool _isMove)
    {
        isMove = _isMove;
        // Every call restarts movement heading right.
        isMoveR = true;
    }

    private void Move()
    {

        if (isMoveR)
        {
            transform.Translate(Vector3.right * Singleton<GameManager>.Instance.dataPlayer.speedSE * Time.deltaTime);

            // Example: with the right marker at x = 5, the ship turns once its x passes 4.
            if (transform.position.x > Singleton<GameManager>.Instance.tranSideRight.position.x - offsetX)
            {
                isMoveR = false;
            }
        }
        else
        {
            transform.Translate(Vector3.left * Singleton<GameManager>.Instance.dataPlayer.speedSE * Time.deltaTime);

            if (transform.position.x < Singleton<GameManager>.Instance.tranSideLeft.position.x + offsetX)
            {
                isMoveR = true;
            }
        }
    }
}
