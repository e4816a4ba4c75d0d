/*
 * Asset of sprites for device slots: separate enabled and disabled lists for gun, wing and armor
 * devices, plus lists for hidden devices, cell levels and stars, and single question, cell and add
 * sprites. Odin's serialized base lets these be edited as one asset, and nothing here checks that
 * the lists match in length.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(fileName = "DataUIDeviceConfig", menuName = "SkyForce/DataUIDeviceConfig")]
    public class DataUIDeviceConfig : SerializedScriptableObject
    {
        public List<Sprite> listSpriteDeviceGunEnable;

        public List<Sprite> listSpriteDeviceWingEnable;

        public List<Sprite> listSpriteDeviceArmorEnable;

        public List<Sprite> listSpriteDeviceGunDisable;

        public List<Sprite> listSpriteDeviceWingDisable;

        public List<Sprite> listSpriteDeviceArmorDisable;

        public List<Sprite> listSpriteDeviceHide;

        public List<Sprite> listSpriteCellLevel;

        public List<Sprite> listSpriteStar;

        public Sprite sprQuestion;

        public Sprite sprCell;

        public Sprite sprAdd;
    }
