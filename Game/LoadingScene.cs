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

    IEnumerator Load(AsyncOperation ass)
    {
        while (!ass.isDone)
        {
            image.fillAmount = ass.progress;
            yield return null;
        }
    }
}
