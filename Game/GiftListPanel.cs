using UnityEngine;

/// <summary>
/// The gifts received: a row each with the gift's icon and count, filled each time the list opens.
/// </summary>
public class GiftListPanel : MonoBehaviour
{
    [SerializeField] private ElementGift elementGift;
    [SerializeField] private Transform content;

    private void OnEnable()
    {
        for (int i = 0; i < content.childCount; i++)
        {
            Destroy(content.GetChild(i).gameObject);
        }
        foreach (var gift in Singleton<GameManager>.Instance.profileUser.GetGifts())
        {
            var element = Instantiate(elementGift, content);
            element.name = "Gift" + gift.type;
            element.gameObject.SetActive(true);
            element.SetLayout(gift.count, (int)gift.type);
        }
    }
}
