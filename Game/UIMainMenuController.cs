using SkyForce;
using UnityEngine;

/// <summary>
/// The main menu: the hangar's weapon, wingman and satellite lists with the satellite skills, the
/// ship and wingman showcases, the top panels with their countdowns and the info popups.
/// </summary>
[Singleton("UIMainMenuController", false)]
public class UIMainMenuController : Singleton<UIMainMenuController>
{
    public DataLobby dataLobby;
    public TopUIMenuPanel topUIMenuPanel;
    public UITopMainMenu uiTopMainMenu;
    public QuestController questController;

    [SerializeField] private UpdateMainMenuController updateMainMenuController;
    [SerializeField] private PopupInfoFragShip popupInfoFragShip;
    [SerializeField] private PopupInfoRewardShip popupInfoRewardShip;

    [Header("Hangar")]
    [SerializeField] private ElementAE elementAE;
    [SerializeField] private Transform contentAE;
    [SerializeField] private ElementSE elementSE;
    [SerializeField] private Transform contentSE;
    [SerializeField] private ElementSatellite elementSatellite;
    [SerializeField] private Transform contentSatellite;
    [SerializeField] private ElementSkillSatellite[] listSkillSatellite;
    [SerializeField] private ListShipLobby listShipLobby;
    [SerializeField] private ElementSEMainMenu[] listSEShowcase;
    [SerializeField] private AELobby[] listAEShowcase;

    public int idAESelect;
    public int idSatelliteSelect;

    private void Start()
    {
        var modeBoss = Singleton<GameManager>.Instance.GetComponent<ModeBossController>();
        modeBoss.Init();
        modeBoss.SetupLevelModeBoss();
        AddRows(elementAE, contentAE, dataLobby.dataUIAELobby.imgEnableAE.Length, idAESelect);
        AddRows(elementSE, contentSE, dataLobby.dataUISELobby.imgEnableSE.Length, Singleton<GameManager>.Instance.profileUser.GetCurrentSESelect());
        AddRows(elementSatellite, contentSatellite, dataLobby.dataUISatelliteLobbyConfig.imgEnableSatellite.Length, idSatelliteSelect);
        for (int i = 0; i < listSkillSatellite.Length; i++)
        {
            listSkillSatellite[i].SetInfo(idSatelliteSelect);
        }

        listShipLobby.ActiveAirCraft((TypeAircraft)Singleton<GameManager>.Instance.profileUser.GetCurrentPlayerSelect());
        for (int i = 0; i < listSEShowcase.Length; i++)
        {
            listSEShowcase[i].SetInfo(true);
        }
        for (int i = 0; i < listAEShowcase.Length; i++)
        {
            listAEShowcase[i].gameObject.SetActive(i == idAESelect);
        }
        listAEShowcase[idAESelect].InitInfor();
        // After the tutorial's own Start has set up its steps.
        Invoke("CheckTutorial", 0f);
    }

    private void AddRows(ElementShip prefab, Transform content, int count, int idSelect)
    {
        for (int i = 0; i < count; i++)
        {
            var element = Instantiate(prefab, content);
            element.name = prefab.name + i;
            element.gameObject.SetActive(true);
            element.SetInfo(i);
            element.SetBtnSelect(i != idSelect);
        }
    }

    private void Update()
    {
        updateMainMenuController.UpdateGame();
        listAEShowcase[idAESelect].Shoot();
        if (tutorialController.isCheckBackMenu) CheckBackTutorial();
        else BackAndroid();
    }

    /// <summary>
    /// As on the start screen: Back runs the top of the close stack, which stays there, or asks to
    /// exit when the stack is empty; it does nothing while the waiting canvas shows or isNoBack is set.
    /// </summary>
    private void BackAndroid()
    {
        if (!Input.GetKeyDown(KeyCode.Escape)
            || (SingletonUICanvas<WaitingCanvas>.Instantiated && SingletonUICanvas<WaitingCanvas>.Instance.isShow)
            || Singleton<GameManager>.Instance.isNoBack)
        {
            return;
        }
        var stack = Singleton<GameManager>.Instance.m_objectCloseStack;
        if (stack.Count > 0)
        {
            stack.Peek()();
        }
        else
        {
            SingletonUIPopup<DialogBehaviour>.Instance.ShowDialogExit();
        }
    }

    public void ShowPopupInfoFragShip(bool isShow, int level, int type)
    {
        if (isShow)
        {
            popupInfoFragShip.SetLayout(level, type);
        }
        popupInfoFragShip.Show(isShow);
    }

    public void ShowPopupInfoRewardShip(bool isShow, int mode, int idAircraft, int lvl)
    {
        if (isShow)
        {
            popupInfoRewardShip.SetLayout(mode, idAircraft, lvl);
        }
        popupInfoRewardShip.Show(isShow);
    }

    // Tutorial
    public TutorialController tutorialController;
    /// <summary>Where each tutorial step points in the menu, by StepTut; none for a step of GamePlay.</summary>
    public Transform[] listTargetTut;

    /// <summary>These steps open a screen and stay in progress until the step after them is done.</summary>
    private static readonly StepTut[] listTutInProgress = { StepTut.TutGoLevel2, StepTut.TutGoMainAircraft, StepTut.TutGoMainAE };
    private int idTutShow = -1;

    /// <summary>
    /// Shows the first step, in StepTut order, that runs and points into the menu; a step in
    /// progress has been followed, so the step after it is shown.
    /// </summary>
    public void CheckTutorial()
    {
        tutorialController.HideTutorial();
        idTutShow = -1;
        for (int i = 0; i < listTargetTut.Length; i++)
        {
            if (listTargetTut[i] == null || Singleton<PlayerDataManager>.Instance.GetStateTutorial(i) == TutorialState.IN_PROGRESS || !tutorialController.IsRunTut((StepTut)i))
            {
                continue;
            }
            idTutShow = i;
            tutorialController.CheckTutorial(i, listTargetTut[i].position);
            if (!tutorialController.tutorialView.isShow)
            {
                tutorialController.RunTutShowCircle();
            }
            // Back to the main menu is the step's action while it shows.
            tutorialController.isCheckBackMenu = (StepTut)i == StepTut.TutGoMainMenu;
            return;
        }
    }

    /// <summary>The player did what the shown step asks (a click on its target): it is saved and the next step shows.</summary>
    public void OnClickTutorial(StepTut step)
    {
        if (idTutShow != (int)step)
        {
            return;
        }
        if (System.Array.IndexOf(listTutInProgress, step) >= 0)
        {
            tutorialController.SaveStageTut((int)step, StageTut.InProgress);
        }
        else
        {
            tutorialController.SaveStageTut((int)step);
            // The step in progress before it is done with it.
            for (int i = (int)step - 1; i >= 0; i--)
            {
                if (Singleton<PlayerDataManager>.Instance.GetStateTutorial(i) == TutorialState.IN_PROGRESS)
                {
                    tutorialController.SaveStageTut(i);
                }
            }
        }
        CheckTutorial();
    }

    private void CheckBackTutorial()
    {
        if (tutorialController.isCheckBackMenu && Input.GetKeyDown(KeyCode.Escape))
        {
            tutorialController.isCheckBackMenu = false;
            OnClickTutorial(StepTut.TutGoMainMenu);
        }
    }

    // Chests
    public UIChestController chestController;
    [SerializeField] private UIOpenChestController uiOpenChestController;
    [SerializeField] private GameObject panelNotEnoughDiamond;

    public void ShowPanelChest()
    {
        chestController.Show(true);
    }

    public void ClosePanelChest()
    {
        chestController.Show(false);
    }

    /// <summary>
    /// Opens count chests of a kind in the opening popup: it draws the rewards and spins.
    /// </summary>
    public void ShowPanelGiftChestNew(int count, TypeSpin typeSpin)
    {
        uiOpenChestController.SetType(count, typeSpin);
        uiOpenChestController.Show(true);
    }

    public void ClosePanelGiftChestNew()
    {
        uiOpenChestController.Show(false);
    }

    public void ShowNotEnoughResourcesPanel(bool isShow, TypeNotEnough type)
    {
        panelNotEnoughDiamond.SetActive(isShow);
    }

    // Shop, VIP and sales
    [SerializeField] private ShopIAP shopIAP;

    /// <summary>
    /// Shows the shop; Back closes it.
    /// </summary>
    public void OpenPanelIAP()
    {
        if (shopIAP.isShow) return;
        shopIAP.Show(true);
        Singleton<GameManager>.Instance.m_objectCloseStack.Push(ClosePanelIAP);
    }

    public void ClosePanelIAP()
    {
        shopIAP.Show(false);
        Singleton<GameManager>.Instance.PopStack();
    }

    // The start popup and its lists of weapons, wingmen and satellites
    [SerializeField] private PopUpStartPvP popUpStartPvP;
    [SerializeField] private ElementAEPVP elementAEPVP;
    [SerializeField] private ElementSEPVP elementSEPVP;
    [SerializeField] private ElementSatellitePvP elementSatellitePvP;
    [SerializeField] private Transform contentAEPVP, contentSEPVP, contentSatellitePvP;

    /// <summary>
    /// Shows the PvP start popup with the PvP lists filled anew; Back closes it.
    /// </summary>
    public void ShowPopupStartPvP()
    {
        if (popUpStartPvP.isShow) return;
        foreach (var content in new[] { contentAEPVP, contentSEPVP, contentSatellitePvP })
        {
            foreach (Transform row in content) Destroy(row.gameObject);
        }
        AddRows(elementAEPVP, contentAEPVP, dataLobby.dataUIAELobby.imgEnableAE.Length, idAESelect);
        AddRows(elementSEPVP, contentSEPVP, dataLobby.dataUISELobby.imgEnableSE.Length, Singleton<GameManager>.Instance.profileUser.GetCurrentSESelect());
        AddRows(elementSatellitePvP, contentSatellitePvP, dataLobby.dataUISatelliteLobbyConfig.imgEnableSatellite.Length, idSatelliteSelect);
        popUpStartPvP.Show(true);
        Singleton<GameManager>.Instance.m_objectCloseStack.Push(popUpStartPvP.ClosePopup);
    }
}
