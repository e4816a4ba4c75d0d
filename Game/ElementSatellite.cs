/*
 * Lobby entry for one satellite: SetInfo marks it unlocked when the player's satellite level is
 * above zero, and SetStateImageShip then chooses enabled or disabled satellite art plus a rarity
 * frame, using the satellite's own current rarity when unlocked.
 */
using Lean.Pool;
using UnityEngine;
using UnityEngine.UI;

public class ElementSatellite : ElementShip
    {
        public override void SetInfo(int idShip)
        {
            id = idShip;
            var levelSatellite = Singleton<PlayerDataManager>.Instance.GetCurrentLevelSatellite(idShip);
            // A level of 0 means not owned; any positive level counts as unlocked.
            isUnlock = levelSatellite > 0 ? true : false;
            SetStateImageShip(isUnlock, id);
        }

        protected override void SetStateImageShip(bool isUnlock, int id)
        {
            imgShip.sprite = isUnlock ?
            Singleton<UIMainMenuController>.Instance.dataLobby.dataUISatelliteLobbyConfig.imgEnableSatellite[id]
            :
            Singleton<UIMainMenuController>.Instance.dataLobby.dataUISatelliteLobbyConfig.imgDisableSatellite[id];
            imgShip.SetNativeSize();
            if (!isUnlock)
            {
                imgRare.sprite = Singleton<GameManager>.Instance.dataUI.sprRareDisableShip;
            }
            else
            {
                // The rarity value indexes sprRareEnableShip, so it must stay within that array's
                // range.
                var rare = Singleton<GameManager>.Instance.profileUser.GetCurrentRareSatellite(id);
                imgRare.sprite = Singleton<GameManager>.Instance.dataUI.sprRareEnableShip[rare];
            }

            imgRare.SetNativeSize();
            imgShip.SetNativeSize();
        }

        
    }
