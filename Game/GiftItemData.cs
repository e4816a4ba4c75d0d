/*
 * Plain pairing of a gift type with an integer amount.
 */
using Newtonsoft.Json;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

public class GiftItemData
{
    public GiftCodeType giftType;
    public int Value;
}
