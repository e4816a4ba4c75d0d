/*
 * After the base chest-opening routine finishes, sets the device info display by the gift type's
 * numeric value. Values 11 to 24, excluding HackT2, show the first box-level sprite with the
 * fragment marker hidden. Values 25 and up show the second sprite with the marker shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using SkyForce;

public class ElementRewardDevice : ElementReward {
    [SerializeField] private GameObject objInfoDevice;
    [SerializeField] private GameObject objCount;
    [SerializeField] private Image imgBoxLvl;
    [SerializeField] private GameObject objFrag;

    public override IEnumerator SetInfoOpenChest() {
        yield return base.SetInfoOpenChest();

        // Types below 11, and HackT2 if it lies in 11 to 24, match neither branch and leave the
        // objects as they were.
        if ((int) gift.typeGift >= 11 && gift.typeGift != TypeGift.HackT2 && (int) gift.typeGift < 25) {
            objInfoDevice.SetActive(true);
            objCount.SetActive(false);

            imgBoxLvl.sprite = Singleton<GameManager>.Instance.dataSetDevice.listSprBoxLvlRara[0];
            objFrag.SetActive(false);
        }
        else if ((int) gift.typeGift >= 25) {
            objInfoDevice.SetActive(true);
            objCount.SetActive(false);
            imgBoxLvl.sprite = Singleton<GameManager>.Instance.dataSetDevice.listSprBoxLvlRara[1];

            objFrag.SetActive(true);
        }
    }
}
