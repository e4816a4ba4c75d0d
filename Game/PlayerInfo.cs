using SkyForce;

/// <summary>
/// One pilot of a PvP room: who, from where, flying what, and how the match goes for them.
/// </summary>
public class PlayerInfo
{
    public string name;
    public string countryCode;
    public TypeAircraft shipType;
    public int score;
    public float hp = 1f;
}
