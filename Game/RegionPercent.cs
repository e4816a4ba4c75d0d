/*
 * Serializable pair of floats holding the start and end values of a range.
 */
using System;

[Serializable]
public struct RegionPercent
{
	public float startValue;

	public float endValue;
}
