/*
 * Pairs a gift type with a count, as plain data with no behavior.
 */
using UnityEngine;



public class DataGiftRecive
{
    public SkyForce.TypeGift type;
    public int count;
}
