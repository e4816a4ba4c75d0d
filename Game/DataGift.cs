/*
 * Exposes a stored sprite through a read-only property that subclasses may override.
 */
using UnityEngine;

public class DataGift
{
    [SerializeField] Sprite giftSprite;

    public DataGift(){}

    public virtual Sprite getGiftSprite
    {
        get
        {
            return giftSprite;
        }
    }
}
