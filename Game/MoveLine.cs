using DG.Tweening;
using SkyForce;
using UnityEngine;

/// <summary>
/// A collected item's icon: it appears at posInstance, flies to v3Target1, then on to v3Target2
/// (its counter) and is removed there.
/// </summary>
public class MoveLine : IMove
{
    public void Move(TypeMoveItem typeItem, Vector3 posInstance, Vector3 v3Target1, Vector3 v3Target2)
    {
        Transform icon = new GameObject("ItemMove" + typeItem).transform;
        icon.position = posInstance;
        DOTween.To(() => icon.position, x => icon.position = x, v3Target1, 0.3f).OnComplete(() =>
            DOTween.To(() => icon.position, x => icon.position = x, v3Target2, 0.5f).OnComplete(() => Object.Destroy(icon.gameObject)));
    }
}
