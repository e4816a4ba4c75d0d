/*
 * Serializable data record for one in-app product: an init flag, a display name, a product id, a
 * Unity Purchasing product type and an iOS store id.
 */
using Rocket.Libs.Unity;
using AlroRex.Sdk.Services.Interfaces;
using System;
using UnityEngine;
using UnityEngine.Events;

namespace AlroRex.Sdk.Services.Interfaces
{
    [Serializable]
    public class InAppProduct
    {
        public bool isInited;
        public string name;
        public string productId;
        public UnityEngine.Purchasing.ProductType productType;
        public string iosAppStoreId;
    }
}
