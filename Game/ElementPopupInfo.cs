/*
 * Clicking this object's button opens the shared detail popup for the chosen info type, using the
 * Button on this object when none is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class ElementPopupInfo : MonoBehaviour
{
    public TypeTitleInfo typeItem;
    public Button btnInfo;

    // Start is called before the first frame update
    void Start()
    {
        if(btnInfo == null)
        {
            btnInfo = GetComponent<Button>();
        }
        btnInfo.onClick.AddListener(ShowInfo);
    }

    private void ShowInfo()
    {
        // NONE means no info type is linked, so the click does nothing.
        if (typeItem == TypeTitleInfo.NONE) return;
        PopupInfoDetail.Instance.ShowInfo(typeItem);
    }
}
