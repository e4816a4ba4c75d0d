/*
 * Holds a store purchase record (store, transaction ID, payload) and fills it from JSON through
 * Unity's JsonUtility.
 */
using UnityEngine;

public class ApplePurchase
{
    public string Store;
    public string TransactionID;
    public string Payload;
    
    public ApplePurchase()
    {
    }

    public static ApplePurchase FromJson(string json)
    {
        ApplePurchase applePurchase = JsonUtility.FromJson<ApplePurchase>(json);
       
        return applePurchase;
    }

}
