/*
 * Component holding one public integer id on its GameObject.
 */
using UnityEngine;

public class EntryId : MonoBehaviour
{
    public int id;

    public EntryId()
    {
    }
}
