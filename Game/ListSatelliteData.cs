/*
 * Asset data for satellites: a serialized list of per-satellite entries, plus shared upgrade and
 * evolve info, created from the editor's asset menu. Each DataSatellite entry holds ship stat
 * bonuses, skill attack values, unlock cost and rarity.
 */
using SkyForce;
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Satellite Data", menuName = "SkyForce/Data Satellite")]
public class ListSatelliteData : SerializedScriptableObject
{
	public List<DataSatellite> listDataSatellite;

	public InfoUpgradeData upgradeData;

	public List<InfoEvolve> infoEvolve;
}
[Serializable]
public class DataSatellite
{
	public string name;

	public string descriptionUnlock;

	public int hpsUpForShip;

	public int atksUpForShip;

	public float[] atkSkill;

	public int timeCountdown;

	public int indexIndividual;

	public bool isUnlockByCoin;

	public int priceUnlock;

	public int maxCoupon;

	public string end;

	public TypeRare typeRare;

	public TypeTitleInfo typeInfoFragmentShip;
}
