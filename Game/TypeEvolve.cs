/*
 * Four evolve targets valued 0 to 3: aircraft, AE, SE and satellite.
 */
#region TypeEvolve

public enum TypeEvolve
{

	EVOLVE_AIRCRAFT,
	EVOLVE_AE,
	EVOLVE_SE,
	EVOLVE_SATELLITE
}

#endregion
