/*
 * Inspector-editable pairing of a bullet prefab with an integer pool count.
 */
using System;
using UnityEngine.Assertions;
using UnityEngine;

[System.Serializable]
public class InitializePool
{
    public GameObject m_bulletPrefab;
    public int m_initialPoolNum;
}
