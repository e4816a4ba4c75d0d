/*
 * MonoBehaviour whose Start and Update methods have empty bodies.
 */
using UnityEngine;

public class GoUpgradAE : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
