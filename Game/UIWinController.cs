/*
 * Binds the replay button to UIIngame's Replay, which reloads the gameplay scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIWinController : MonoBehaviour
{
    public Button btReplay;

    public void Init()
    {
        btReplay.onClick.AddListener(Singleton<UIIngame>.Instance.Replay);
    }

}
