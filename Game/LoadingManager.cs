/*
 * Stops this object's coroutines, all DOTween tweens and special sound, records level in
 * GameManager, then starts an asynchronous load of the scene at build index 3 rather than level
 * itself, setting GameManager's sync and new-data flags before returning the operation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

[Singleton("LoadingManager", false)]
public class LoadingManager : Singleton<LoadingManager>
{
    public AsyncOperation LoadLevelAsync(int level, bool isSync = false, bool isInitNewData = false)
    {
        var asyns = default(AsyncOperation);
        StopAllCoroutines();
        DOTween.PauseAll();
        DOTween.KillAll();
        DOTween.Clear(true);
        bool isLoad = false;
        Singleton<SoundManager>.Instance.StopSpecialSound();
        if (!isLoad)
        {
            isLoad = true;
            Singleton<GameManager>.Instance.SetCurrentScene(level);
            asyns = SceneManager.LoadSceneAsync(3);
        }
        Singleton<GameManager>.Instance.isSyncData = isSync;
        Singleton<GameManager>.Instance.isInitNewData = isInitNewData;
        return asyns;
    }
}
