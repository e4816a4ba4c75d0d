/*
 * Shop panel for purchases that refreshes its purchase elements and premium layout on start and
 * each time it goes from hidden to shown. Awake wires the back button and Start wires the VIP
 * detail button. The detail toggle swaps the shop view and the VIP detail view, so one of the two
 * is visible at a time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopIAP : UICanvas
{
    public Button btnBack;

    public int idCurrent = 0;
    [SerializeField]
    private List<ElementShopPurchase> listElementShopPurchase;
    [SerializeField]
    private GameObject objX2Diamond;
    [SerializeField]
    private Button btnDetailVip;
    [SerializeField]
    private GameObject objShopIAP;
    [SerializeField]
    private GameObject objDetailVip;
    [SerializeField]
    private DetailVipController detailVipController;
    [SerializeField]
    private ElementPurchasePremium elementPremium;
    protected override void Awake()
    {
        base.Awake();
        Init();
    }
    // Start is called before the first frame update
    void Start()
    {
        Singleton<GameManager>.Instance.SetupShopIAPNew();
        SetInfoElementPurchase();        
        btnDetailVip.onClick.AddListener(OnClickBtnDetailVip);
        detailVipController.Init();
    }
    public override void OnDisableCanvas()
    {
        base.OnDisableCanvas();
        // The premium element is optional; when it is set, its light is switched off as the canvas
        // disables.
        if(elementPremium != null)
        {
            elementPremium.ActiveObjLight(false);
        }
    }
    public override void Show(bool _isShown, bool isShowAnimation = false)
    {
        if (_isShown == true)
        {
            // Returning while already shown keeps a repeated Show(true) from rebuilding the shop
            // again.
            if (isShow)
                return;
            Singleton<GameManager>.Instance.SetupShopIAPNew();
            SetInfoElementPurchase();
            detailVipController.Init();
        }
        base.Show(_isShown, isShowAnimation);
    }

    public void Init()
    {
        btnBack.onClick.AddListener(Back);        
    }

    private void Back()
    {
        Singleton<UIMainMenuController>.Instance.ClosePanelIAP();
        Singleton<SoundManager>.Instance.PlayFxSound("button-click 1");
    }
    void SetInfoElementPurchase()
    {
        for (int i = 0; i < listElementShopPurchase.Count; i++)
        {       
            // Each element gets its position in the list as its id.
            listElementShopPurchase[i].SetInfo(i);
        }
        if (elementPremium != null)
        {
            elementPremium.SetLayout(); 
        }
    }

    void OnClickBtnDetailVip()
    {
        // If the detail view is hidden it opens, otherwise the shop view comes back.
        ActiveDetailVip(objDetailVip.activeSelf != true);
    }
    public bool IsShowDetailVip()
    {
        return objDetailVip.activeSelf;
    }
    public void ActiveDetailVip(bool isActive)
    {
        // The two objects always take opposite states, so ActiveDetailVip(true) hides the shop
        // list and false restores it.
        objShopIAP.SetActive(isActive != true);
        objDetailVip.SetActive(isActive);
    }
}
