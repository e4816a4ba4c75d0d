/*
 * Flashes a light only while the game FSM is in its in-game state. The timer counts up there, and
 * every timeActive seconds it turns the light on for one second; in any other state the count
 * pauses.
 */
using UnityEngine;

public class MapHalloween : MonoBehaviour
{
    [SerializeField]
    private GameObject objLight;

    [SerializeField]
    private float timeActive;

    private float time;

    private void Update()
    {
        if (Singleton<GameController>.Instance.fsmController.GameFSM.currentState != Singleton<GameController>.Instance.fsmController.inGameState)
        {
            return;
        }
        this.time += Time.deltaTime;
        if (this.time > this.timeActive)
        {
            // Reset before the flash so the next one comes a full interval later; e.g. timeActive
            // 5 gives a flash about every 5 s.
            this.time = 0f;
            this.objLight.SetActive(true);
            Helper.StartActionNotUseCorutines(delegate
            {
                this.objLight.SetActive(false);
            }, 1f);
        }
    }
}
