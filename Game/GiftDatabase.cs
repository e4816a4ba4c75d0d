/*
 * Asset mapping each gift code type to its gift data, with Odin serialization so the dictionary
 * can be edited in the inspector.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;

[CreateAssetMenu(menuName = "SkyForce/GiftDatabase", fileName = "GiftDatabase")]
public class GiftDatabase : SerializedScriptableObject
    {
        public Dictionary<GiftCodeType, DataGift> giftList;

        public static void Claim(GiftCodeType type, int amount)
        {
        }
    }
