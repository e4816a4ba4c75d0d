/// <summary>
/// Adds no members to GameEvent; only its type distinguishes it.
/// </summary>
public class EventNotiUpgrade: GameEvent
{

}
