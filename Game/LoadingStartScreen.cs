/*
 * Runs the start screen. When the player's reached level is 1, it shows the play panel with its
 * play, Facebook-sync and device-sync buttons. Otherwise it loads scene index 1 in the background
 * while a fill bar animates, and lets the scene switch in once loading is nearly complete. Every
 * frame it also handles Escape, either running the top close action on GameManager's stack or
 * opening the exit dialog.
 */
using System;
using System.Collections;
using ComponentExtentions;
using DG.Tweening;
using AlroRex.Sdk.Helper;
using AlroRex.Sdk.Utility;
using SkyForce;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using PlayFab;
using PlayFab.ClientModels;

public class LoadingStartScreen : MonoBehaviour
{
    public GameObject gUIPlay, gUILoading;
    public Button btnPlayNow, btnSyncFacebook, btnDevice;
    private AsyncOperation asyncOperation;
    [SerializeField] private Image image;

    private Tweener animLoadding;
    void Start()
    {
        btnPlayNow.onClick.AddListener(OnClickPlayNow);
        btnSyncFacebook.onClick.AddListener(OnClickSyncFacebook);
        btnDevice.onClick.AddListener(OnClickSyncDevice);
        if (Singleton<PlayerDataManager>.Instance.GetLevelReached() == 1)
        {
            OpenUIPlay();
        }
        else
        {
            asyncOperation = SceneManager.LoadSceneAsync(1, LoadSceneMode.Single);
            // Holding activation keeps the new scene from replacing this one before Load finishes
            // the bar.
            asyncOperation.allowSceneActivation = false;
            StartCoroutine(Load(asyncOperation));
        }
    }
    IEnumerator Load(AsyncOperation operation)
    {
        Fill();
        // While activation is held, Unity's progress stops at 0.9, so reaching it means loading is
        // done. The check repeats every 1.5 seconds, the tween's length.
        while (operation.progress < 0.9f)
        {
            yield return new WaitForSeconds(1.5f);
        }
        image.fillAmount = 1;
        // Killing the tween after forcing the fill to 1 stops it from later writing a smaller
        // value back.
        animLoadding.Kill();
        operation.allowSceneActivation = true;
    }
    void OnClickPlayNow()
    {
        Singleton<LoadingManager>.Instance.LoadLevelAsync(2);
    }
    void OnClickSyncFacebook()
    {
        Singleton<GameManager>.Instance.facebookController.LoginFacebook();
    }
    void OnClickSyncDevice()
    {
        SingletonUICanvas<WaitingCanvas>.Instance.Show();

        // The waiting overlay is hidden on both success and failure. Only the dialog's first
        // action pulls cloud data and clears isSyncFirstLogin.
        PlayfabHelper.LoginWithUniqueDeviceId((result) =>
        {
            SingletonUIPopup<DialogBehaviour>.Instance.ShowDialog(
                TypeTitlePopup.Warning,
                TypeContentPopup.Sync,
                () =>
                {
                    PlayfabHelper.SysncDataFromCloud();
                    Singleton<GameManager>.Instance.isSyncFirstLogin = false;
                },
                null,
                Localization.Get("btn_sync"),
                Localization.Get("btn_keep"),
                TypeButtonPopup.Orange,
                TypeButtonPopup.Blue);
            SingletonUICanvas<WaitingCanvas>.Instance.Hide();
        }, (error) =>
        {
            SingletonUICanvas<WaitingCanvas>.Instance.Hide();
        });
    }
    void OpenUIPlay()
    {
        gUIPlay.SetActive(true);
        gUILoading.SetActive(false);
    }
    void Fill()
    {
        // The tween is built only while the field is null and is reused afterwards. Its setter
        // skips writes once the image is destroyed.
        animLoadding = animLoadding ?? DOTween.To(() => image.fillAmount, x =>
        {
            if (image != null)
                image.fillAmount = x;
        }, 0.98f, 1.5f).SetUpdate(false);
        // Resetting the start and end values makes a reused tween sweep from 0 to 0.98 again.
        animLoadding.ChangeStartValue(0);
        animLoadding.ChangeEndValue(0.98f);
        animLoadding.Play();
    }
    void BackAndroid()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape does nothing while the waiting overlay is showing or while isNoBack is set.
            if (SingletonUICanvas<WaitingCanvas>.Instantiated)
            {
                if (SingletonUICanvas<WaitingCanvas>.Instance.isShow)
                {
                    return;
                }
            }

            if (Singleton<GameManager>.Instance.isNoBack)
            {
                return;
            }

            if (Singleton<GameManager>.Instance.m_objectCloseStack.Count > 0)
            {
                // Popping and pushing back reads the top close action without removing it from the
                // stack.
                Action action = Singleton<GameManager>.Instance.m_objectCloseStack.Pop();
                Singleton<GameManager>.Instance.m_objectCloseStack.Push(action);
                action();
            }
            else
            {
                SingletonUIPopup<DialogBehaviour>.Instance.ShowDialogExit();
            }
        }
    }
    void Update()
    {
        BackAndroid();
    }
}
