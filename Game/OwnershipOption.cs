/// <summary>
/// Three ownership options numbered 0 to 2: Fixed, Takeover and Request.
/// </summary>
public enum OwnershipOption
{
	Fixed,
	Takeover,
	Request
}
