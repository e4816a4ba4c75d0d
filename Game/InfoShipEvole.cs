/*
 * Tracks a daily ship sale and per-ship use counts, saving through the user profile when counts or
 * the deadline change. The sale deadline is 23:59:59 of the current day; CheckSale moves it to
 * tonight and clears the purchase once it has passed.
 */
using UnityEngine;
using System;

public class InfoShipEvole
{
    public DateTime timeSale;
    public bool isResetSale;
    public bool isPurchased;
    public int idShipSale;
    public int numSale;

    public int[] numUse;
    public int idShip;

    public void UpdateNumUseShip(int idShip)
    {
        if(numUse == null)
        {
            numUse = new int[20];
        }

        if (numUse.Length <= idShip)
        {
            // Grows the array so idShip can index it; for example, idShip 25 on a 20-slot array
            // gives 26 slots.
            Array.Resize(ref numUse, idShip + 1);
        }

        numUse[idShip]++;
        GameManager.Instance.profileUser.SaveInfoSaleEvolve();
    }

    public void InitData()
    {
        SetTimeSale();
        isResetSale = true;
        isPurchased = false;
        idShipSale = -1;
        numSale = 0;

        idShip = -1;
    }

    public void SetTimeSale()
    {
        DateTime time = DateTime.Now;
        timeSale = new DateTime(time.Year, time.Month, time.Day, 23, 59, 59);
        GameManager.Instance.profileUser.SaveInfoSaleEvolve();
    }

    public bool CheckSale()
    {
        DateTime time = DateTime.Now;
        if ((time - timeSale).TotalSeconds > 0)
        {
            SetTimeSale();
            isResetSale = true;
            isPurchased = false;
        }
        return true;

    }

}
