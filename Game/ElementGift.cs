using UnityEngine;
using UnityEngine.UI;

public class ElementGift : MonoBehaviour
{
    public Image imgIcon;
    public Text txtQuantity;

    public void SetLayout(int number, int index)
    {
        // A count of 3 shows as "x3".
        txtQuantity.text = string.Format("x{0}", number);
        // index must be within the pooler's gift sprite list.
        imgIcon.sprite = Singleton<GameManager>.Instance.objectPooler.listSpriteGift[index];
    }
}
