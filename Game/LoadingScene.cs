using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The loading scene (build index 3): loads the scene that LoadingManager recorded through
/// GameManager.SetCurrentScene, and fills the bar with the load's progress.
/// </summary>
public class LoadingScene : MonoBehaviour
{
    [SerializeField] private Image image;

    void Start()
    {
        StartCoroutine(Load(SceneManager.LoadSceneAsync(Singleton<GameManager>.Instance.GetCurrentScene())));
    }

    IEnumerator Load(AsyncOperation operation)
    {
        while (!operation.isDone)
        {
            image.fillAmount = operation.progress;
            yield return null;
        }
    }
}
