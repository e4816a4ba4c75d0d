/*
 * Unity asset holding the list of coin shop entries, created from the editor's asset menu.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Data ShopCoin", menuName = "SkyForce/Data ShopCoin")]
public class DataShopCoinConfig : ScriptableObject
{
    public List<ElementShopCoinConfig> listDataShopCoin;
}
