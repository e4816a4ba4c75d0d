using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The shared sprite lists.
/// </summary>
public class ObjectPooler : MonoBehaviour
{
    public List<Sprite> listAvatar = new List<Sprite>();
    public List<Sprite> listSpriteGift = new List<Sprite>();
}
