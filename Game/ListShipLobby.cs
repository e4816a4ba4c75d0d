/*
 * Holds one lobby aircraft per TypeAircraft value, indexed by the enum's byte value, so array
 * order must follow the enum; ActiveAirCraft hides every entry before showing the chosen one, and
 * SetSortingOrder pushes one order to all.
 */
using UnityEngine;

public class ListShipLobby : MonoBehaviour
{
    public ActiveShipDevice[] listAirCraft;

    public void SetSortingOrder(int sortingOrder)
    {
        for (int i = 0; i < listAirCraft.Length; i++)
        {
            listAirCraft[i].SetLayer(sortingOrder);
        }
    }

    public void HideAll()
    {
        for (int i = 0; i < listAirCraft.Length; i++)
        {
            listAirCraft[i].SetActive(false);
        }
    }

    public void ActiveAirCraft(SkyForce.TypeAircraft type)
    {
        HideAll();
        listAirCraft[(byte)type].SetActive(true);
    }
}
