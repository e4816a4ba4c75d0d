/*
 * On pickup, spawns a box marker at the item's position and records one box device. It then tweens
 * the marker 1.5 units up and on to the top panel's box-device icon, which is switched on when the
 * flight ends.
 */
using DG.Tweening;
using UnityEngine;

public class BoxDeviceItem : BaseItem
{
    public override void ActiveItem(ShipController ship)
    {
        DestroyTextItem objBox = Singleton<GameController>.Instance.itemController.SqawnBoxDevice(this.type, this.transform.position);
        Singleton<GameController>.Instance.itemController.SetBoxDevice(1);
        Vector3 posUp = objBox.transform.position;
        objBox.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
        posUp.y += 1.5f;
        Sequence sequenceMove = DOTween.Sequence();
        sequenceMove.Append(objBox.gameObject.transform.DOMove(posUp, 0.7f, false)).Append(objBox.gameObject.transform.DOMove(Singleton<GameController>.Instance.uiController.topUIPanel.objBoxDevice.transform.position, 0.8f, false)).OnComplete(delegate
        {
            Singleton<GameController>.Instance.uiController.topUIPanel.ActiveBoxDevice(true);
            Singleton<GameController>.Instance.itemController.DestroyTextItem(objBox);
        });
        Sequence sequenceScale = DOTween.Sequence();
        // Runs alongside the move sequence, so the 0.7 s growth and 0.8 s shrink line up with the
        // rise and the flight.
        sequenceScale.Append(objBox.gameObject.transform.DOScale(Vector3.one, 0.7f)).Append(objBox.gameObject.transform.DOScale(new Vector3(0.3f, 0.3f, 0f), 0.8f));
        // The pickup itself is removed at once; both tweens act only on the spawned marker.
        Singleton<GameController>.Instance.itemController.DestroyItem(this);
    }
}
