/*
 * At start, hides the sun-sight effect in cloud zones and shows it elsewhere; any exception from
 * the lookup is swallowed.
 */
using UnityEngine;

public class MapHouseZone6 : MonoBehaviour
{
	public GameObject Fx_SunSight;

	private void Start()
	{
		try
		{
			if (Singleton<GameController>.Instance.mapController.isZoneCloud())
			{
				Fx_SunSight.SetActive(false);
			}
			else
			{
				Fx_SunSight.SetActive(true);
			}
		}
		catch
		{
		}
	}
}
