/// <summary>
/// Two PVP formats: PVP1vs1 at 0 and PVP1vs3 at 1.
/// </summary>
public enum PvpTypePlay
{
	PVP1vs1,
	PVP1vs3
}
