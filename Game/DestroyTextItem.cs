using UnityEngine;

/// <summary>
/// What a picked-up item leaves on screen for a moment (the device box flying to the top panel);
/// the item controller destroys it when its move ends.
/// </summary>
public class DestroyTextItem : MonoBehaviour
{
}
