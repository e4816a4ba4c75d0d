using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using SkyForce;

/// <summary>
/// Class handle element online reward.
/// </summary>
public class ElementOnlineReward : MonoBehaviour
{
    /// <summary>
    /// The type item online reward.
    /// </summary>
    public SkyForce.TypeItemOnlineReward typeItemOnlineReward;
    /// <summary>
    /// Unlock time in minutes, read once in Awake.
    /// </summary>
    private int time;

    /// <summary>
    /// The button on click.
    /// </summary>
    [SerializeField] private Button btnClaim;
    /// <summary>
    /// The button claim have been claimed.
    /// </summary>
    [SerializeField] private GameObject objBtnClaimed;
    /// <summary>
    /// The button claim needs to be claimed.
    /// </summary>
    [SerializeField] private GameObject objBtnToClaim;
    /// <summary>
    /// The image icon item reward.
    /// </summary>
    [SerializeField] private Image icon;
    /// <summary>
    /// The image background element.
    /// </summary>
    [SerializeField] private Image bg;
    /// <summary>
    /// The object tick to show element is claimed.
    /// </summary>
    [SerializeField] private GameObject objTick;
    /// <summary>
    /// The object light to show element is claimable.
    /// </summary>
    [SerializeField] private GameObject objLight;
    /// <summary>
    /// The object bound to show element is claimable.
    /// </summary>
    [SerializeField] private GameObject objBound;
    /// <summary>
    /// The text count.
    /// </summary>
    [SerializeField] private Text txtCount;
    /// <summary>
    /// The text time.
    /// </summary>
    [SerializeField] private Text txtTime;

    void Awake()
    {
        Init();
        SetInfo(0);
    }

    void Start()
    {
        //Assigns button click event method.
        btnClaim.onClick.AddListener(OnClickBtnClaim);
    }
    /// <summary>
    /// Init this element online reward.
    /// </summary>
    void Init()
    {
        // typeItemOnlineReward is used as an index into the same lists in dataLobby and iapConfig,
        // so its order must match those lists.
        time = Singleton<UIMainMenuController>.Instance.dataLobby.listTimeRewarded[(int)typeItemOnlineReward];
        // Pads single-digit minutes, for example 5 gives "00:05:00". Values of 60 or more still go
        // in the minutes field.
        if (time < 10)
        {
            txtTime.text = string.Format("00:0{0}:00", time);
        }
        else
        {
            txtTime.text = string.Format("00:{0}:00", time);
        }
        txtCount.text = string.Format("x{0}", Singleton<GameManager>.Instance.iapConfig.onlineReward.listRewardPack[(int)typeItemOnlineReward].amount);
    }
    /// <summary>
    /// Sets the information of this element.
    /// </summary>
    /// <param name="currentTimeOnline">Current time online.</param>
    public void SetInfo(int currentTimeOnline)
    {
        bool isClaim = Singleton<PlayerDataManager>.Instance.GetClaimedOnlineReward((byte)typeItemOnlineReward);
        if (isClaim)
        {
            SetInfoClaimed();
        }
        else
        {
            // currentTimeOnline is in seconds. With time = 5, the reward becomes claimable at 300
            // s.
            if (time * 60 > currentTimeOnline)
            {
                // Not yet unlocked. The claim button stays hidden.
                SetInfoToClaim();
            }
            else
            {
                SetInfoPrepareToClaim();
            }
        }
    }
    /// <summary>
    /// Show all info when item reward claimed.
    /// </summary>
    void SetInfoClaimed()
    {
        btnClaim.gameObject.SetActive(false);
        objBtnToClaim.SetActive(false);
        objBtnClaimed.SetActive(true);
        objTick.SetActive(true);
        objLight.SetActive(false);
        objBound.SetActive(false);
        icon.sprite = Singleton<UIMainMenuController>.Instance.dataLobby.listSpriteItemDisableOnlineReward[(int)typeItemOnlineReward];
        bg.sprite = Singleton<UIMainMenuController>.Instance.dataLobby.sprBgClaimed;
    }
    /// <summary>
    /// Show all info when item reward to claim.
    /// </summary>
    void SetInfoToClaim()
    {
        btnClaim.gameObject.SetActive(false);
        objBtnToClaim.SetActive(true);
        objBtnClaimed.SetActive(false);
        objTick.SetActive(false);
        objLight.SetActive(false);
        objBound.SetActive(false);
        icon.sprite = Singleton<UIMainMenuController>.Instance.dataLobby.listSpriteItemEnableOnlineReward[(int)typeItemOnlineReward];
        bg.sprite = Singleton<UIMainMenuController>.Instance.dataLobby.sprBgClaim;
    }
    /// <summary>
    /// Show all info when item reward prepare to claim.
    /// </summary>
    void SetInfoPrepareToClaim()
    {
        btnClaim.gameObject.SetActive(true);
        objBtnToClaim.SetActive(false);
        objBtnClaimed.SetActive(false);
        objTick.SetActive(false);
        objLight.SetActive(true);
        objBound.SetActive(true);
        icon.sprite = Singleton<UIMainMenuController>.Instance.dataLobby.listSpriteItemEnableOnlineReward[(int)typeItemOnlineReward];
        bg.sprite = Singleton<UIMainMenuController>.Instance.dataLobby.sprBgClaim;
    }

    /// <summary>
    /// Raises the click button claim event.
    /// </summary>
    void OnClickBtnClaim()
    {
        // The reward is granted and saved before the UI changes. Because the button is then
        // hidden, a second claim cannot happen from this element.
        Singleton<GameManager>.Instance.iapController.SetRewardPurchase(Singleton<GameManager>.Instance.iapConfig.onlineReward.listRewardPack[(int)typeItemOnlineReward], "online_reward");
        Singleton<PlayerDataManager>.Instance.SaveClaimedOnlineReward((byte)typeItemOnlineReward, true);
        switch (typeItemOnlineReward)
        {
            case TypeItemOnlineReward.Nut:
                MoveItemClaim(TypeMoveItem.Nut);
                break;
            case TypeItemOnlineReward.Gas:
                MoveItemClaim(TypeMoveItem.Gas);
                break;
            case TypeItemOnlineReward.Gear:
                MoveItemClaim(TypeMoveItem.Gear);
                break;
            case TypeItemOnlineReward.Coin:
                MoveItemClaim(TypeMoveItem.Coin);
                break;
            case TypeItemOnlineReward.Diamond:
                MoveItemClaim(TypeMoveItem.Diamond);
                break;
            default:
                break;
        }
        SetInfoClaimed();
    }

    /// <summary>
    /// Move item claim to target object.
    /// </summary>
    /// <param name="type">Type item.</param>
    void MoveItemClaim(TypeMoveItem type)
    {
        switch (type)
        {
            case TypeMoveItem.Coin:
                StartCoroutine(Helper.RunAniMoveItem(TypeMoveItem.Coin, icon.gameObject.transform.position, Singleton<UIMainMenuController>.Instance.uiTopMainMenu.PosIconCoin(), 0));
                break;
            case TypeMoveItem.Diamond:
                StartCoroutine(Helper.RunAniMoveItem(TypeMoveItem.Diamond, icon.gameObject.transform.position, Singleton<UIMainMenuController>.Instance.uiTopMainMenu.PosIconDiamond(), 0));
                break;
            // Enegry has no target, so nothing moves.
            case TypeMoveItem.Enegry:
                break;
            case TypeMoveItem.Nut:
                // Nut, Gas and Gear all fly to the avatar. Coin and Diamond fly to their own
                // icons.
                StartCoroutine(Helper.RunAniMoveItem(TypeMoveItem.Nut, icon.gameObject.transform.position, Singleton<UIMainMenuController>.Instance.topUIMenuPanel.GetPosAvatar(), 0));
                break;
            case TypeMoveItem.Gas:
                StartCoroutine(Helper.RunAniMoveItem(TypeMoveItem.Gas, icon.gameObject.transform.position, Singleton<UIMainMenuController>.Instance.topUIMenuPanel.GetPosAvatar(), 0));
                break;
            case TypeMoveItem.Gear:
                StartCoroutine(Helper.RunAniMoveItem(TypeMoveItem.Gear, icon.gameObject.transform.position, Singleton<UIMainMenuController>.Instance.topUIMenuPanel.GetPosAvatar(), 0));
                break;
            default:
                break;
        }
    }
}
