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
    public int idSESelect;
    public int idSatelliteSelect;
    public TypeAircraft typeAircraftSelect;

    private void Start()
    {
        AddRows(elementAE, contentAE, dataLobby.dataUIAELobby.imgEnableAE.Length, idAESelect);
        AddRows(elementSE, contentSE, dataLobby.dataUISELobby.imgEnableSE.Length, idSESelect);
        AddRows(elementSatellite, contentSatellite, dataLobby.dataUISatelliteLobbyConfig.imgEnableSatellite.Length, idSatelliteSelect);
        for (int i = 0; i < listSkillSatellite.Length; i++)
        {
            listSkillSatellite[i].SetInfo(idSatelliteSelect);
        }

        listShipLobby.ActiveAirCraft(typeAircraftSelect);
        for (int i = 0; i < listSEShowcase.Length; i++)
        {
            listSEShowcase[i].SetInfo(true);
        }
        for (int i = 0; i < listAEShowcase.Length; i++)
        {
            listAEShowcase[i].gameObject.SetActive(i == idAESelect);
        }
        listAEShowcase[idAESelect].InitInfor();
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

    // Shop, VIP and sales (job 4)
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
}
