/*
 * Holds no fields or logic, and its constructor body is empty.
 */
using UnityEngine;

public class LeaderSquard : MonoBehaviour
{
    public LeaderSquard()
    {
    }
}
