/*
 * Serializable pairing of a daily bonus type with its quantity.
 */
using System;
using UnityEngine;
using SkyForce;

[Serializable]
public class ElementDailyBonusData
{
	public TypeDailyBonus type;

	public int quantity;
}
