using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of the hangar lists: the item's picture, locked or unlocked, in its rarity frame.
/// </summary>
public abstract class ElementShip : MonoBehaviour
{
    [SerializeField] protected Image imgShip;
    [SerializeField] protected Image imgRare;
    [SerializeField] protected GameObject objSelect;

    protected int id;
    protected bool isUnlock;

    public abstract void SetInfo(int id);

    protected abstract void SetStateImageShip(bool isUnlock, int id);

    /// <summary>
    /// The selected row is the one not disabled; it shows the selection mark.
    /// </summary>
    public virtual void SetBtnSelect(bool isDisable)
    {
        objSelect.SetActive(!isDisable);
    }
}
