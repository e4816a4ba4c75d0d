/// <summary>
/// The points a head-to-head match bets and gives, by mode and currency (the PvP config's
/// p1vs1Gold, p1vs1Diamond, ...). Filled from the server's PvP config.
/// </summary>
public class PointConfig
{
}
